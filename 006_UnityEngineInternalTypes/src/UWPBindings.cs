namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Each factory pairs two entry points: CreateInstance wraps an existing native object
    /// identified by argument0, and CreateInstanceAndInvokeDefaultConstructor also receives
    /// argument1 and, where forwarded, passes it to the managed constructor.
    /// </summary>
    public sealed class WWWFormFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.WWWForm(argument0);
        }

        /// <summary>
        /// Forwards both the handle and the argument pointer to the WWWForm constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.WWWForm(argument0, argument1);
        }
    }

    public sealed class WWWTranscoderFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.WWWTranscoder(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.WWWTranscoder(argument0, argument1);
        }
    }

    public sealed class CertificateHandlerFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.CertificateHandler(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.Networking.CertificateHandler(argument0, argument1);
        }
    }

    public sealed class DownloadHandlerFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.DownloadHandler(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.Networking.DownloadHandler(argument0, argument1);
        }
    }

    public sealed class DownloadHandlerBufferFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.DownloadHandlerBuffer(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.Networking.DownloadHandlerBuffer(argument0, argument1);
        }
    }

    public sealed class DownloadHandlerFileFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.DownloadHandlerFile(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            // Takes only the handle; argument1 is not passed on, so the default-constructor path
            // here builds the same object as CreateInstance.
            return new global::UnityEngine.Networking.DownloadHandlerFile(argument0);
        }
    }

    public sealed class DownloadHandlerScriptFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.DownloadHandlerScript(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.Networking.DownloadHandlerScript(argument0, argument1);
        }
    }

    /// <summary>
    /// Holds static getters that the native layer calls with a section handle; unlike the other
    /// types, it defines no CreateInstance overrides.
    /// </summary>
    public sealed class MultipartFormSectionAccessors : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Resolves the GC handle in instance to an IMultipartFormSection and returns a new GC
        /// handle for its contentType. The cast throws if the handle refers to an object that does
        /// not implement the interface. args is not read.
        /// </summary>
        public static unsafe long GetContentType(long instance, long* args)
        {
            // The returned value is a fresh handle, so each call gives the native side its own
            // handle to the property value rather than the object itself.
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).contentType);
        }

        /// <summary>
        /// Same pattern as GetContentType: resolve the section from its handle and return a handle
        /// for fileName.
        /// </summary>
        public static unsafe long GetFileName(long instance, long* args)
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).fileName);
        }

        /// <summary>
        /// Returns a handle for sectionData, so the native side receives the data as a managed
        /// object reference, not as copied bytes.
        /// </summary>
        public static unsafe long GetSectionData(long instance, long* args)
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).sectionData);
        }

        /// <summary>
        /// Returns a handle for sectionName; args is ignored here as in the other accessors.
        /// </summary>
        public static unsafe long GetSectionName(long instance, long* args)
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).sectionName);
        }
    }

    /// <summary>
    /// Adds no members of its own, so it only has whatever the base class provides.
    /// </summary>
    public sealed class EmptyInstanceFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public EmptyInstanceFactory()
        {
        }
    }

    public sealed class MultipartFormDataSectionFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.MultipartFormDataSection(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            // Like CreateInstance, this passes only the handle; argument1 is not forwarded, so
            // both entry points yield an identical section.
            return new global::UnityEngine.Networking.MultipartFormDataSection(argument0);
        }
    }

    public sealed class MultipartFormFileSectionFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.MultipartFormFileSection(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            // argument1 is not forwarded here either; both entry points construct the file section
            // from the handle alone.
            return new global::UnityEngine.Networking.MultipartFormFileSection(argument0);
        }
    }

    public sealed class UnityWebRequestFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.UnityWebRequest(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.Networking.UnityWebRequest(argument0, argument1);
        }
    }

    public sealed class UnityWebRequestAsyncOperationFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.UnityWebRequestAsyncOperation(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.Networking.UnityWebRequestAsyncOperation(argument0, argument1);
        }
    }

    public sealed class UploadHandlerFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.UploadHandler(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            return new global::UnityEngine.Networking.UploadHandler(argument0, argument1);
        }
    }

    /// <summary>
    /// The empty public constructor keeps a parameterless constructor available for creating this
    /// factory.
    /// </summary>
    public sealed class UploadHandlerFileFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public UploadHandlerFileFactory()
        {
        }

        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.UploadHandlerFile(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            // Only the handle is passed, so this returns the same kind of object CreateInstance
            // does; argument1 is not used.
            return new global::UnityEngine.Networking.UploadHandlerFile(argument0);
        }
    }

    public sealed class UploadHandlerRawFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint argument0)
        {
            return new global::UnityEngine.Networking.UploadHandlerRaw(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1)
        {
            // argument1 is not used; the raw upload handler is built from the handle alone on both
            // paths.
            return new global::UnityEngine.Networking.UploadHandlerRaw(argument0);
        }
    }
}
