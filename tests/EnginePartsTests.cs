/*
 * Checks parts loaded from the assemblies aliased p002, p003 and p004, and from the main one,
 * through their native-facing surface. It covers type registries that hand out factories by id,
 * and factories that bind new objects to a native pointer. It also round-trips a style sheet graph
 * through plain and named serialization. Finally it checks binding attributes and style and form
 * accessors, driven through `GCHandledObjects` handles with argument slots passed as `long`
 * pointers.
 */
extern alias p002;
extern alias p003;
extern alias p004;

using System;
using System.Collections.Generic;
using p003::UnityEngine.StyleSheets;
using p004::UnityEngine.Bindings;
using p004::UnityEngine.Internal.Types;
using p004::UnityEngine.Scripting;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using UnityEngine.Networking;
using UnityEngine.Serialization;
using WinRTBridge;
using Xunit;

namespace Tests
{
    public unsafe class EnginePartsTests
    {
        /// <summary>The object behind a handle the parts hand out; the handle is freed.</summary>
        static object Take(long handle)
        {
            object target = GCHandledObjects.GCHandleToObject(handle);
            GCHandledObjects.FreeRetainedGCHandledObject(handle);
            return target;
        }

        /// <summary>
        /// Registries return `IntPtr`; the cast lets the same `Take` free it.
        /// </summary>
        static __n0b3ddcca6940037450863792 Factory(IntPtr handle) => (__n0b3ddcca6940037450863792)Take((long)handle);

        /// <summary>
        /// Ids one outside each end must give zero. Each id inside must give a new factory on every
        /// call, and no two ids may share a type. So for 4309 to 4309 exactly one type is expected.
        /// </summary>
        static void AssertRegistry(Func<int, IntPtr> getUnityType, int first, int last)
        {
            Assert.Equal(IntPtr.Zero, getUnityType(first - 1));
            Assert.Equal(IntPtr.Zero, getUnityType(last + 1));
            var types = new HashSet<Type>();
            for (int id = first; id <= last; id++)
            {
                object a = Factory(getUnityType(id)), b = Factory(getUnityType(id));
                Assert.NotSame(a, b);
                Assert.Equal(a.GetType(), b.GetType());
                types.Add(a.GetType());
            }
            Assert.Equal(last - first + 1, types.Count);
        }

        [Fact]
        public void EngineParts_Registries_GiveAFreshFactoryPerId_AndZeroForOthers()
        {
            AssertRegistry(p002::UnityEngine.Internal.UnityTypeFactory.GetUnityType, 4310, 4468);
            AssertRegistry(p003::UnityEngine.Internal.UnityTypeFactory.GetUnityType, 4864, 4887);
            AssertRegistry(p004::UnityEngine.Internal.UnityTypeRegistry.GetUnityType, 4729, 4770);
            AssertRegistry(UnityTypeLookup.GetUnityType, 4309, 4309);
        }

        /// <summary>
        /// `UnityEngine.Object` keeps its pointer in `m_CachedPtr`. Other types are read through
        /// dynamic binding, which needs a public `m_Ptr` field.
        /// </summary>
        static IntPtr Native(object o) => o is UnityEngine.Object u ? u.m_CachedPtr : (IntPtr)((dynamic)o).m_Ptr;

        [Fact]
        public void EngineParts_Factories_CreateTheirTypeBoundToTheNativeObject()
        {
            // Any nonzero value shows the pointer was passed through; `args` is the slot given to
            // the default-constructor path.
            var native = (UIntPtr)0x5150;
            long args = 0;
            var bound = new (__n0b3ddcca6940037450863792, Type)[]
            {
                (Factory(p004::UnityEngine.Internal.UnityTypeRegistry.GetUnityType(4735)), typeof(UnityString)),
                (Factory(UnityTypeLookup.GetUnityType(4309)), typeof(UnityEditor.LocalizationAsset)),
                (new ProceduralTextureFactory(), typeof(ProceduralTexture)),
                (new ProceduralPropertyDescriptionFactory(), typeof(ProceduralPropertyDescription)),
                (new WWWFormFactory(), typeof(WWWForm)),
                (new WWWTranscoderFactory(), typeof(WWWTranscoder)),
                (new CertificateHandlerFactory(), typeof(CertificateHandler)),
                (new DownloadHandlerFactory(), typeof(DownloadHandler)),
                (new DownloadHandlerBufferFactory(), typeof(DownloadHandlerBuffer)),
                (new DownloadHandlerFileFactory(), typeof(DownloadHandlerFile)),
                (new DownloadHandlerScriptFactory(), typeof(DownloadHandlerScript)),
                (new MultipartFormDataSectionFactory(), typeof(MultipartFormDataSection)),
                (new MultipartFormFileSectionFactory(), typeof(MultipartFormFileSection)),
                (new UnityWebRequestFactory(), typeof(UnityWebRequest)),
                (new UnityWebRequestAsyncOperationFactory(), typeof(UnityWebRequestAsyncOperation)),
                (new UploadHandlerFactory(), typeof(UploadHandler)),
                (new UploadHandlerFileFactory(), typeof(UploadHandlerFile)),
                (new UploadHandlerRawFactory(), typeof(UploadHandlerRaw)),
            };
            // Both creation paths must give exactly the listed type, bound to the same pointer
            // that was passed in.
            foreach (var (factory, type) in bound)
                foreach (object made in new[] { factory.CreateInstance(native), factory.CreateInstanceAndInvokeDefaultConstructor(native, &args) })
                {
                    Assert.IsType(type, made);
                    Assert.Equal((IntPtr)native, Native(made));
                }

            // Style types have no native pointer check; only the created type is tested.
            var style = new (int, Type)[]
            {
                (4866, typeof(StyleComplexSelector)), (4868, typeof(StyleProperty)), (4870, typeof(StyleRule)),
                (4872, typeof(StyleSelector)), (4873, typeof(StyleSelectorPart)), (4882, typeof(StyleValueHandle)),
            };
            foreach (var (id, type) in style)
            {
                var factory = Factory(p003::UnityEngine.Internal.UnityTypeFactory.GetUnityType(id));
                Assert.IsType(type, factory.CreateInstance(native));
                Assert.IsType(type, factory.CreateInstanceAndInvokeDefaultConstructor(native, &args));
            }
        }

        static StyleSelector Selector(string value, StyleSelectorType type, StyleSelectorRelationship relationship) =>
            new StyleSelector { parts = new[] { new StyleSelectorPart { m_Value = value, m_Type = type } }, previousRelationship = relationship };

        /// <summary>
        /// The null entries in properties and selectors check how nulls come back from
        /// serialization.
        /// </summary>
        static (StyleRule, StyleComplexSelector) Sheet()
        {
            var property = new StyleProperty { name = "color", values = new[] { new StyleValueHandle(3, StyleValueType.Color) } };
            var rule = new StyleRule { properties = new[] { property, null }, line = 12 };
            var complex = new StyleComplexSelector { specificity = 11, ruleIndex = 1, rule = rule };
            complex.selectors = new[] { Selector("button", StyleSelectorType.Class, StyleSelectorRelationship.Child), null };
            return (rule, complex);
        }

        static void AssertSheet(StyleRule rule, StyleComplexSelector complex)
        {
            Assert.Equal(12, rule.line);
            Assert.Equal(2, rule.properties.Length);
            Assert.Equal("color", rule.properties[0].name);
            Assert.Equal(StyleValueType.Color, rule.properties[0].values[0].valueType);
            Assert.Equal(3, rule.properties[0].values[0].valueIndex);
            Assert.Null(rule.properties[1].name);
            Assert.Empty(rule.properties[1].values);
            Assert.Equal(11, complex.specificity);
            Assert.Equal(1, complex.ruleIndex);
            Assert.Equal(StyleSelectorRelationship.Child, complex.selectors[0].previousRelationship);
            Assert.Empty(complex.selectors[1].parts);
            Assert.Equal("[Class:button, ]", complex.ToString());
            // Two selectors, even if one is empty, make the complex selector not simple.
            Assert.False(complex.isSimple);
        }

        [Fact]
        public void EngineParts_StyleSheetGraph_RoundTripsThroughBothSerializations()
        {
            var (rule, complex) = Sheet();
            // Remapping at depth 0 must leave the graph as `AssertSheet` expects after the round
            // trip.
            rule.Unity_RemapPPtrs(0, false);
            complex.Unity_RemapPPtrs(0, false);

            SerializedStateWriter.Instance.Reset();
            rule.Unity_Serialize(0, false);
            complex.Unity_Serialize(0, false);
            complex.Unity_Serialize(7, false);
            // Reads must come in the order of the writes: rule, complex at 0, complex at 7.
            SerializedStateReader.Instance.Reset();
            var (plainRule, plain, deep) = (new StyleRule(), new StyleComplexSelector(), new StyleComplexSelector());
            plainRule.Unity_Deserialize(0, false);
            plain.Unity_Deserialize(0, false);
            deep.Unity_Deserialize(7, false);
            AssertSheet(plainRule, plain);
            // At depth 7 the selectors are written but their parts (depth 8) are not.
            Assert.Null(deep.selectors[0].parts);
            Assert.Equal(StyleSelectorRelationship.Child, deep.selectors[0].previousRelationship);
            Assert.Equal(1, deep.ruleIndex);

            // The named round trip is checked at depth 0 only.
            SerializedNamedStateWriter.Instance.Reset();
            rule.Unity_NamedSerialize(0, false);
            complex.Unity_NamedSerialize(0, false);
            SerializedNamedStateReader.Instance.Reset();
            var (namedRule, named) = (new StyleRule(), new StyleComplexSelector());
            namedRule.Unity_NamedDeserialize(0, false);
            named.Unity_NamedDeserialize(0, false);
            AssertSheet(namedRule, named);

            // Cutting down to one selector makes `isSimple` true.
            named.selectors = new[] { named.selectors[0] };
            Assert.True(named.isSimple);
        }

        static long Handle(object o) => GCHandledObjects.ObjectToGCHandle(o);

        [Fact]
        public void EngineParts_BindingAttributes_KeepTheirSettings_AndBridgesReachThem()
        {
            // `NativeThrowsAttribute` is true unless false is passed. `Optional` is false unless
            // given. The name is null when only `Optional` is passed.
            Assert.True(new NativeThrowsAttribute().ThrowsException);
            Assert.False(new NativeThrowsAttribute(false).ThrowsException);
            var named = new RequiredByNativeCodeAttribute("Run", true);
            Assert.Equal(("Run", true), (named.Name, named.Optional));
            var optional = new RequiredByNativeCodeAttribute(true);
            Assert.Equal(((string)null, true), (optional.Name, optional.Optional));
            Assert.False(new RequiredByNativeCodeAttribute("Run").Optional);
            Assert.False(new IgnoreAttribute().DoesNotContributeToSize);
            Assert.Equal(typeof(GameObject), new MarshalUnityObjectAs(typeof(GameObject)).MarshalAsType);

            var throws = new NativeThrowsAttribute();
            var required = new RequiredByNativeCodeAttribute();
            var ignore = new IgnoreAttribute();
            var marshal = new MarshalUnityObjectAs(null);
            long slot = 0x100; // only the low byte is the flag
            // 0x100 has a low byte of 0, so the flag reads back false though the slot is nonzero.
            ThrowsBridge.SetThrowsExceptionNative(Handle(throws), &slot);
            Assert.False((bool)Take(ThrowsBridge.GetThrowsExceptionNative(Handle(throws), null)));
            // The same slot value 1 sets all three flags below.
            slot = 1;
            RequiredByNativeCodeAttribute.SetOptionalNative(Handle(required), &slot);
            RequiredByNativeCodeAttribute.SetGenerateProxyNative(Handle(required), &slot);
            IgnoreAttribute.SetDoesNotContributeToSizeNative(Handle(ignore), &slot);
            Assert.True((bool)Take(RequiredByNativeCodeAttribute.GetOptionalNative(Handle(required), null)));
            Assert.True((bool)Take(RequiredByNativeCodeAttribute.GetGenerateProxyNative(Handle(required), null)));
            Assert.True((bool)Take(IgnoreAttribute.GetDoesNotContributeToSizeNative(Handle(ignore), null)));
            // The string is pinned only for the call, yet the later read still gives "Tick". So
            // the name outlives the pinned block.
            fixed (char* text = "Tick")
            {
                slot = (long)text;
                RequiredByNativeCodeAttribute.SetNameNative(Handle(required), &slot);
            }
            Assert.Equal("Tick", (string)Take(RequiredByNativeCodeAttribute.GetNameNative(Handle(required), null)));
            // Object arguments travel as handles in the slot.
            slot = Handle(typeof(GameObject));
            MarshalUnityObjectAs.SetMarshalAsTypeNative(Handle(marshal), &slot);
            Assert.Equal(typeof(GameObject), Take(MarshalUnityObjectAs.GetMarshalAsTypeNative(Handle(marshal), null)));
        }

        [Fact]
        public void EngineParts_StyleAndFormBridges_ReadAndWriteThroughHandles()
        {
            var (rule, complex) = Sheet();
            long slot = 42;
            // A numeric slot value sets an int field directly; the read gives 42.
            StyleComplexSelector.WriteSpecificity(Handle(complex), &slot);
            Assert.Equal(42, (int)Take(StyleComplexSelector.ReadSpecificity(Handle(complex), null)));
            // `GetRuleField` takes the object itself rather than a handle, and returns a handle.
            Assert.Same(rule, Take(StyleComplexSelector.GetRuleField(complex)));
            // Replacing the selectors with a one-entry array makes the complex simple, and its
            // text becomes "[ID:a]".
            slot = Handle(new[] { Selector("a", StyleSelectorType.ID, StyleSelectorRelationship.None) });
            StyleComplexSelector.WriteSelectors(Handle(complex), &slot);
            Assert.True((bool)Take(StyleComplexSelector.ReadIsSimple(Handle(complex), null)));
            Assert.Equal("[ID:a]", (string)Take(StyleComplexSelector.ReadToString(Handle(complex), null)));

            // Enum values go in the slot as their number.
            slot = (long)StyleSelectorRelationship.Descendent;
            StyleSelector.InvokeSetPreviousRelationship(Handle(complex.selectors[0]), &slot);
            // This getter returns the int itself, not a handle.
            Assert.Equal((int)StyleSelectorRelationship.Descendent, StyleSelector.GetPreviousRelationshipField(complex.selectors[0]));

            var property = rule.properties[0];
            fixed (char* text = "margin")
            {
                slot = (long)text;
                StyleProperty.WriteName(Handle(property), &slot);
            }
            Assert.Equal("margin", (string)Take(StyleProperty.ReadName(Handle(property), null)));
            // The values array comes back as a handle; its first entry keeps index 3 from `Sheet`.
            Assert.Equal(3, StyleValueHandle.GetValueIndex(((StyleValueHandle[])Take(StyleProperty.GetValuesField(property)))[0]));
            // An empty array replaces the properties and reads back empty.
            slot = Handle(new StyleProperty[0]);
            StyleRule.WriteProperties(Handle(rule), &slot);
            Assert.Empty((StyleProperty[])Take(StyleRule.ReadProperties(Handle(rule), null)));

            // The accessors read the four `IMultipartFormSection` properties through a handle to
            // the section.
            var section = new MultipartFormFileSection(UIntPtr.Zero) { sectionName = "file", sectionData = new byte[] { 7 }, fileName = "a.png", contentType = "image/png" };
            long s = Handle(section);
            Assert.Equal("file", Take(MultipartFormSectionAccessors.GetSectionName(s, null)));
            Assert.Equal(new byte[] { 7 }, Take(MultipartFormSectionAccessors.GetSectionData(s, null)));
            Assert.Equal("a.png", Take(MultipartFormSectionAccessors.GetFileName(s, null)));
            Assert.Equal("image/png", Take(MultipartFormSectionAccessors.GetContentType(s, null)));
        }
    }
}
