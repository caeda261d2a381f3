/*
 * Declares the attributes and provider interfaces that describe how managed members bind to native
 * code, plus static accessors that let native code read and write attribute settings. Each
 * settable attribute keeps its value in a protected field behind a property. The object-based
 * static helpers take the attribute as object and touch that field directly. The ...Native helpers
 * take a GCHandle value, resolve it through GCHandledObjects, go through the property, and return
 * either a handle or -1L. Every provider interface extends IBindingsAttribute, so bridge code can
 * reach a setting by casting to the interface without knowing the concrete attribute.
 */
using System;
using System.Runtime.CompilerServices;
using WinRTBridge;

namespace UnityEngine.Bindings
{
    /// <summary>
    /// Marks the binding attributes; the bridges reach each setting through the provider
    /// interfaces below.
    /// </summary>
    [VisibleToOtherModules]
    internal interface IBindingsAttribute
    {
    }

    /// <summary>
    /// Marks what other engine modules may use, all of them or the ones named.
    /// </summary>
    [VisibleToOtherModules]
    internal class VisibleToOtherModulesAttribute : System.Attribute, IBindingsAttribute
    {
        /// <summary>
        /// Neither constructor stores anything, and the modules array is dropped, so the attribute
        /// carries no data at runtime. With no AttributeUsage of its own, the defaults apply: any
        /// target, once per target, inherited.
        /// </summary>
        public VisibleToOtherModulesAttribute() { }
        public VisibleToOtherModulesAttribute(params string[] modules) { }
    }

    /// <summary>
    /// Restricted to classes. The required header string is kept in Header, which satisfies
    /// IBindingsHeaderProviderAttribute, so HeaderBridge can read and replace it by handle.
    /// </summary>
    [VisibleToOtherModules]
    [AttributeUsage(AttributeTargets.Class)]
    internal class NativeHeaderAttribute : System.Attribute, IBindingsHeaderProviderAttribute
    {
        public NativeHeaderAttribute(string header) { Header = header; }
        public string Header { get; set; }
    }

    /// <summary>
    /// Each provider interface exposes one read-write setting (two for free functions). The bridge
    /// classes cast to these, so an attribute is reachable that way only if it implements the
    /// matching interface.
    /// </summary>
    internal interface IBindingsNameProviderAttribute : IBindingsAttribute
    {
        string Name { get; set; }
    }

    internal interface IBindingsWritableSelfProviderAttribute : IBindingsAttribute
    {
        bool WritableSelf { get; set; }
    }

    internal interface IBindingsHeaderProviderAttribute : IBindingsAttribute
    {
        string Header { get; set; }
    }

    internal interface IBindingsGenerateMarshallingTypeAttribute : IBindingsAttribute
    {
        CodegenOptions CodegenOptions { get; set; }
    }

    /// <summary>
    /// Field-only attribute whose single setting, DoesNotContributeToSize, starts false. It is
    /// reachable through the property, two object-based helpers and two handle-based native
    /// helpers.
    /// </summary>
    [VisibleToOtherModules]
    [AttributeUsage(AttributeTargets.Field)]
    internal class IgnoreAttribute : System.Attribute, IBindingsAttribute
    {
        public IgnoreAttribute() { }
        protected bool doesNotContributeFlag;
        public bool DoesNotContributeToSize { get { return doesNotContributeFlag; } set { doesNotContributeFlag = value; } }

        /// <summary>
        /// Direct cast: a null instance gives NullReferenceException, and any other type gives
        /// InvalidCastException.
        /// </summary>
        public static bool GetDoesNotContributeToSize(object instance)
        {
            return ((IgnoreAttribute)instance).doesNotContributeFlag;
        }

        public static void SetDoesNotContributeToSize(object instance, bool value)
        {
            ((IgnoreAttribute)instance).doesNotContributeFlag = value;
        }

        /// <summary>
        /// args is not read. The bool result is passed to ObjectToGCHandle, so the caller gets a
        /// handle rather than the raw value.
        /// </summary>
        public static unsafe long GetDoesNotContributeToSizeNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((IgnoreAttribute)GCHandledObjects.GCHandleToObject(instance)).DoesNotContributeToSize);
        }

        /// <summary>
        /// Only the first byte at args is read: 0 means false, and any other byte, such as 1 or
        /// 0xFF, means true.
        /// </summary>
        public static unsafe long SetDoesNotContributeToSizeNative(long instance, long* args)
        {
            ((IgnoreAttribute)GCHandledObjects.GCHandleToObject(instance)).DoesNotContributeToSize = *(sbyte*)args != 0;
            return -1L;
        }
    }

    /// <summary>
    /// Carries a Type for a class. Its accessors pass that Type through handles in both directions,
    /// unlike the bool settings, which arrive as a raw byte.
    /// </summary>
    [VisibleToOtherModules]
    [AttributeUsage(AttributeTargets.Class)]
    internal class MarshalUnityObjectAs : System.Attribute, IBindingsAttribute
    {
        public MarshalUnityObjectAs(Type marshalAsType) { MarshalAsType = marshalAsType; }
        protected Type marshalAsTypeField;
        public Type MarshalAsType { get { return marshalAsTypeField; } set { marshalAsTypeField = value; } }

        /// <summary>
        /// Reads the field directly, bypassing the property, and returns a handle to the stored
        /// Type.
        /// </summary>
        public static long GetMarshalAsTypeHandle(object instance)
        {
            return GCHandledObjects.ObjectToGCHandle(((MarshalUnityObjectAs)instance).marshalAsTypeField);
        }

        /// <summary>
        /// value must resolve to a Type; the cast throws InvalidCastException for any other object.
        /// </summary>
        public static void SetMarshalAsTypeHandle(object instance, long value)
        {
            ((MarshalUnityObjectAs)instance).marshalAsTypeField = (Type)GCHandledObjects.GCHandleToObject(value);
        }

        public static unsafe long GetMarshalAsTypeNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((MarshalUnityObjectAs)GCHandledObjects.GCHandleToObject(instance)).MarshalAsType);
        }

        /// <summary>
        /// Here the first args slot is read as a whole long handle, not as a single byte.
        /// </summary>
        public static unsafe long SetMarshalAsTypeNative(long instance, long* args)
        {
            ((MarshalUnityObjectAs)GCHandledObjects.GCHandleToObject(instance)).MarshalAsType = (Type)GCHandledObjects.GCHandleToObject(*args);
            return -1L;
        }
    }

    internal interface IBindingsThrowsProviderAttribute : IBindingsAttribute
    {
        bool ThrowsException { get; set; }
    }

    internal interface IBindingsIsThreadSafeProviderAttribute : IBindingsAttribute
    {
        bool IsThreadSafe { get; set; }
    }

    internal interface IBindingsIsFreeFunctionProviderAttribute : IBindingsAttribute
    {
        bool IsFreeFunction { get; set; }
        bool HasExplicitThis { get; set; }
    }

    /// <summary>
    /// Members take implicit values Auto = 0, Custom = 1, Force = 2. CodegenOptionsBridge stores
    /// raw values straight into this type, so reordering members changes which member a given raw
    /// value maps to.
    /// </summary>
    [VisibleToOtherModules]
    internal enum CodegenOptions
    {
        Auto,

        Custom,

        Force,
    }

    [VisibleToOtherModules]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    internal class NativeThrowsAttribute : System.Attribute, IBindingsThrowsProviderAttribute
    {
        /// <summary>
        /// Applied without an argument, the attribute means ThrowsException = true. Only the bool
        /// constructor or the setter can make it false.
        /// </summary>
        public NativeThrowsAttribute()
        {
            ThrowsException = true;
        }

        public NativeThrowsAttribute(bool throwsException)
        {
            ThrowsException = throwsException;
        }

        protected bool throwsFlag;
        public bool ThrowsException { get { return throwsFlag; } set { throwsFlag = value;  } }

        public static bool GetThrowsException(object instance)
        {
            return ((NativeThrowsAttribute)instance).throwsFlag;
        }

        public static void SetThrowsException(object instance, bool value)
        {
            ((NativeThrowsAttribute)instance).throwsFlag = value;
        }

        public static unsafe long GetThrowsExceptionNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((NativeThrowsAttribute)GCHandledObjects.GCHandleToObject(instance)).ThrowsException);
        }

        /// <summary>
        /// Same byte-to-bool rule as the other native setters; it reaches the same flag that
        /// ThrowsBridge sets through the interface.
        /// </summary>
        public static unsafe long SetThrowsExceptionNative(long instance, long* args)
        {
            ((NativeThrowsAttribute)GCHandledObjects.GCHandleToObject(instance)).ThrowsException = *(sbyte*)args != 0;
            return -1L;
        }
    }
}
