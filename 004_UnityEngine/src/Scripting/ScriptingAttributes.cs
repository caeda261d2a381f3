/*
 * Declares marker attributes for members used or required by native code, some with an optional
 * name and flag settings exposed to native callers. The two main attributes apply to most member
 * kinds but are not inherited by derived types. Both keep their settings in protected fields
 * behind properties. The handle-based ...Native methods resolve a GCHandle value through
 * GCHandledObjects and go through the properties, while the object-based helpers touch the fields
 * directly.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine.Bindings;
using WinRTBridge;

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface, Inherited = false)]
    [VisibleToOtherModules]
    internal class UsedByNativeCodeAttribute : Attribute
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        protected string nameValue;

        public UsedByNativeCodeAttribute()
        {
        }

        public UsedByNativeCodeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get { return nameValue; } set { nameValue = value; } }

        /// <summary>
        /// args is not read; the caller gets a handle to the Name string, or to whatever
        /// ObjectToGCHandle produces for null.
        /// </summary>
        public static unsafe long GetNameNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((UsedByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).Name);
        }

        /// <summary>
        /// Reads a pointer to a null-terminated UTF-16 string from the first args slot; a zero
        /// pointer sets Name to null.
        /// </summary>
        public static unsafe long SetNameNative(long instance, long* args)
        {
            ((UsedByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).Name = Marshal.PtrToStringUni(*(IntPtr*)args);
            return -1L;
        }
    }

    /// <summary>
    /// Same targets and inheritance rule as UsedByNativeCodeAttribute, plus two flags that both
    /// start false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface, Inherited = false)]
    [VisibleToOtherModules]
    internal class RequiredByNativeCodeAttribute : Attribute
    {
        protected string name;
        protected bool optionalFlag;
        protected bool generateProxyFlag;

        public RequiredByNativeCodeAttribute()
        {
        }

        public RequiredByNativeCodeAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// new RequiredByNativeCodeAttribute(true) leaves Name null and sets Optional.
        /// GenerateProxy can be changed only through its property or its setter helpers.
        /// </summary>
        public RequiredByNativeCodeAttribute(bool optional)
        {
            Optional = optional;
        }

        public RequiredByNativeCodeAttribute(string name, bool optional)
        {
            Name = name;
            Optional = optional;
        }

        public string Name { get { return name; } set { name = value; } }

        public bool Optional { get { return optionalFlag; } set { optionalFlag = value; } }

        public bool GenerateProxy { get { return generateProxyFlag; } set { generateProxyFlag = value; } }

        /// <summary>
        /// Object-based helpers exist for Optional and GenerateProxy only. Name is reachable solely
        /// through the property or the native pair.
        /// </summary>
        public static bool GetOptional(object instance)
        {
            return ((RequiredByNativeCodeAttribute)instance).optionalFlag;
        }

        public static void SetOptional(object instance, bool value)
        {
            ((RequiredByNativeCodeAttribute)instance).optionalFlag = value;
        }

        public static bool GetGenerateProxy(object instance)
        {
            return ((RequiredByNativeCodeAttribute)instance).generateProxyFlag;
        }

        public static void SetGenerateProxy(object instance, bool value)
        {
            ((RequiredByNativeCodeAttribute)instance).generateProxyFlag = value;
        }

        public static unsafe long GetGenerateProxyNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((RequiredByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).GenerateProxy);
        }

        public static unsafe long GetNameNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((RequiredByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).Name);
        }

        /// <summary>
        /// Mirrors the other getters: the Optional bool is returned as a handle, not as a raw
        /// value.
        /// </summary>
        public static unsafe long GetOptionalNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((RequiredByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).Optional);
        }

        /// <summary>
        /// Any nonzero first byte at args turns GenerateProxy on, and a zero byte turns it off.
        /// </summary>
        public static unsafe long SetGenerateProxyNative(long instance, long* args)
        {
            ((RequiredByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).GenerateProxy = *(sbyte*)args != 0;
            return -1L;
        }

        public static unsafe long SetNameNative(long instance, long* args)
        {
            ((RequiredByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).Name = Marshal.PtrToStringUni(*(IntPtr*)args);
            return -1L;
        }

        /// <summary>
        /// Same one-byte rule for Optional, so the setter never reads past the first byte of the
        /// slot.
        /// </summary>
        public static unsafe long SetOptionalNative(long instance, long* args)
        {
            ((RequiredByNativeCodeAttribute)GCHandledObjects.GCHandleToObject(instance)).Optional = *(sbyte*)args != 0;
            return -1L;
        }
    }

    /// <summary>
    /// Bare marker with no members and no AttributeUsage, so the defaults apply: any target, once
    /// per target, inherited.
    /// </summary>
    [VisibleToOtherModules]
    internal class GeneratedByOldBindingsGeneratorAttribute : Attribute
    {
    }
}
