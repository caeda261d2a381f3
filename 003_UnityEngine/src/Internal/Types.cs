/*
 * Gives the style-sheet types factory classes on one shared base. Each factory turns a native
 * pointer, or a request for the default constructor, into a new managed object and returns it as
 * object. The four class factories build a StyleComplexSelector, StyleProperty, StyleRule or
 * StyleSelector. The StyleSelectorPart and StyleValueHandle factories return a boxed default value
 * on both paths. The factories here declare no fields of their own, and neither creation method
 * depends on an earlier call. The remaining sealed classes declare no members.
 */
using System;
using UnityEngine.StyleSheets;

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Each creates its style class around the given native object (the classes' pointer
    /// constructors keep nothing of it); the default-constructor path runs the parameterless one.
    /// </summary>
    public sealed class ComplexSelectorFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// The pointer goes only into the constructor; the factory keeps no reference to it or to
        /// the new object, so each call returns a distinct instance.
        /// </summary>
        public override object CreateInstance(UIntPtr ptr) { return new StyleComplexSelector(ptr); }
        /// <summary>
        /// Neither ptr nor args is read here, so a null args pointer is accepted and any values it
        /// points to are dropped.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new StyleComplexSelector(); }
    }

    public sealed class StylePropertyFactory : __n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr) { return new StyleProperty(ptr); }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new StyleProperty(); }
    }

    public sealed class StyleRuleFactory : __n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr) { return new StyleRule(ptr); }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new StyleRule(); }
    }

    public sealed class StyleSelectorFactory : __n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr) { return new StyleSelector(ptr); }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new StyleSelector(); }
    }

    /// <summary>
    /// The structs have no native object: both paths give a default value, boxed.
    /// </summary>
    public sealed class StyleSelectorPartFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// A fresh default struct is boxed on each call, so its string field starts null and its
        /// enum field at zero; ptr is not read.
        /// </summary>
        public override object CreateInstance(UIntPtr ptr) { return new StyleSelectorPart(); }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new StyleSelectorPart(); }
    }

    public sealed class StyleValueHandleFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// ptr is not read, and each call boxes a separate copy, so changing one result does not
        /// affect another.
        /// </summary>
        public override object CreateInstance(UIntPtr ptr) { return new StyleValueHandle(); }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args) { return new StyleValueHandle(); }
    }

    // The other registry targets: hidden names, each an empty sealed factory on the one factory base.
    public sealed class ComplexSelectorNestedFactory : __n0b3ddcca6940037450863792 { }
    /// <summary>
    /// Each class from here on has an empty body and overrides neither creation method, so any call
    /// on it runs the base's member.
    /// </summary>
    public sealed class SelectorNestedFactory : __n0b3ddcca6940037450863792 { }
    public sealed class StyleSheetFactory : __n0b3ddcca6940037450863792 { }
    public sealed class EmptyTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class ReservedTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class StubTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class MarkerTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class PlaceholderTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class SentinelTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class BlankTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class OpaqueTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class FillerTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class VoidTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class NullTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class IdleTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class DormantTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class QuietTypeInfo : __n0b3ddcca6940037450863792 { }
    public sealed class SilentTypeInfo : __n0b3ddcca6940037450863792 { }
}
