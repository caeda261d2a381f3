/*
 * Turns an integer id into a GC handle for a newly created object, for callers that hold objects
 * as raw IntPtr values. GetUnityType switches on the id. Each of the 24 ids from 4864 to 4887
 * creates a new instance of one class from Types, wraps it in a normal GCHandle and returns that
 * handle as an IntPtr. Any other id yields IntPtr.Zero. No state is kept between calls, so each
 * call allocates a new object and a new handle.
 */
namespace UnityEngine.Internal
{
    public static class UnityTypeFactory
    {
        /// <summary>
        /// The result is either IntPtr.Zero or a handle that keeps its object reachable until the
        /// handle is freed. GCHandle.FromIntPtr(ptr).Target gives the object back, and Free
        /// releases it, so each non-zero result needs one matching Free or the object stays alive.
        /// Calling twice with the same id returns two different handles to two different objects.
        /// </summary>
        public static System.IntPtr GetUnityType(int id)
        {
            switch (id)
            {
                // Ids below 4864 or above 4887, including 0 and negatives, end here. Callers must
                // check for IntPtr.Zero before calling GCHandle.FromIntPtr, which throws on a zero
                // pointer.
                default:
                    return System.IntPtr.Zero;

                // Lowest mapped id. GetUnityType(4864) returns a handle whose Target is a
                // ComplexSelectorNestedFactory, while 4863 falls through to default.
                case 4864:
                    {
                        // GCHandle.Alloc with no type argument makes a Normal handle, which keeps
                        // the object alive but does not pin it, so the IntPtr identifies the
                        // handle and is not the object's address.
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.ComplexSelectorNestedFactory()));
                    }

                case 4865:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.SelectorNestedFactory()));
                    }

                case 4866:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.ComplexSelectorFactory()));
                    }

                case 4867:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.EmptyTypeInfo()));
                    }

                case 4868:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.StylePropertyFactory()));
                    }

                case 4869:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.ReservedTypeInfo()));
                    }

                // The case values run one apart with no gaps, so an id minus 4864 gives its
                // position among the cases. Here 4870 - 4864 = 6, the seventh case, which returns
                // a handle to a new StyleRuleFactory.
                case 4870:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.StyleRuleFactory()));
                    }

                case 4871:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.StubTypeInfo()));
                    }

                case 4872:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.StyleSelectorFactory()));
                    }

                case 4873:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.StyleSelectorPartFactory()));
                    }

                case 4874:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.MarkerTypeInfo()));
                    }

                case 4875:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.PlaceholderTypeInfo()));
                    }

                case 4876:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.SentinelTypeInfo()));
                    }

                case 4877:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.BlankTypeInfo()));
                    }

                case 4878:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.OpaqueTypeInfo()));
                    }

                case 4879:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.FillerTypeInfo()));
                    }

                case 4880:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.StyleSheetFactory()));
                    }

                case 4881:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.VoidTypeInfo()));
                    }

                case 4882:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.StyleValueHandleFactory()));
                    }

                case 4883:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.NullTypeInfo()));
                    }

                case 4884:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.IdleTypeInfo()));
                    }

                case 4885:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.DormantTypeInfo()));
                    }

                case 4886:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.QuietTypeInfo()));
                    }

                // Highest mapped id. 4888 and above return IntPtr.Zero through default.
                case 4887:
                    {
                        return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new Types.SilentTypeInfo()));
                    }
            }
        }
    }
}
