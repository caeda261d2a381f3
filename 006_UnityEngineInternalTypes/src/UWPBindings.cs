/*
 * Maps a pointer-sized value to a managed UnityEngine wrapper of one fixed type, covering forms,
 * the transcoder, certificate handling, download and upload handlers, multipart sections and web
 * requests. Each factory class overrides the two creation methods from the shared base, so a
 * caller first picks the factory for a type and then one of its two methods.
 * MultipartFormSectionAccessors goes the other way: each static function resolves a long GC handle
 * to a managed section, reads one property and hands the value back as a long handle, so the
 * caller can query sections through handles alone.
 */
namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Each factory pairs two entry points: CreateInstance wraps an existing native object
    /// identified by ptr, and CreateInstanceAndInvokeDefaultConstructor also receives
    /// args and, where forwarded, passes it to the managed constructor.
    /// </summary>
    public sealed class WWWFormFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        /// <summary>
        /// ptr goes to the one-argument WWWForm constructor unchanged; nothing here checks it, so a
        /// zero value reaches that constructor as is.
        /// </summary>
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.WWWForm(ptr);
        }

        /// <summary>
        /// args points to 64-bit slots that this method neither reads nor bounds, so their count
        /// and layout are agreed only between the caller and the two-argument WWWForm constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.WWWForm(ptr, args);
        }
    }

    /// <summary>
    /// Mirrors WWWFormFactory for WWWTranscoder; both methods forward their arguments unchanged.
    /// </summary>
    public sealed class WWWTranscoderFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.WWWTranscoder(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.WWWTranscoder(ptr, args);
        }
    }

    /// <summary>
    /// The certificate handler is built the same way; any validation behaviour belongs to the
    /// constructed CertificateHandler, not to this factory.
    /// </summary>
    public sealed class CertificateHandlerFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.CertificateHandler(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.Networking.CertificateHandler(ptr, args);
        }
    }

    /// <summary>
    /// Both DownloadHandler paths forward their arguments unchanged; the subclasses of
    /// DownloadHandler have their own factories below, so the factory chosen fixes the exact
    /// runtime type returned.
    /// </summary>
    public sealed class DownloadHandlerFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.DownloadHandler(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.Networking.DownloadHandler(ptr, args);
        }
    }

    /// <summary>
    /// Same two-path pattern for DownloadHandlerBuffer, with args forwarded on the second path.
    /// </summary>
    public sealed class DownloadHandlerBufferFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.DownloadHandlerBuffer(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.Networking.DownloadHandlerBuffer(ptr, args);
        }
    }

    public sealed class DownloadHandlerFileFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.DownloadHandlerFile(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            // Takes only the handle; args is not passed on, so the default-constructor path
            // here builds the same object as CreateInstance.
            return new global::UnityEngine.Networking.DownloadHandlerFile(ptr);
        }
    }

    /// <summary>
    /// DownloadHandlerScript keeps the two-argument overload, unlike DownloadHandlerFile above.
    /// </summary>
    public sealed class DownloadHandlerScriptFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.DownloadHandlerScript(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.Networking.DownloadHandlerScript(ptr, args);
        }
    }

    public sealed class MultipartFormSectionAccessors : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        /// <summary>
        /// instance is turned back into an object and cast to IMultipartFormSection; an object that
        /// does not implement the interface makes the cast throw InvalidCastException. args is
        /// ignored here and in the other three accessors.
        /// </summary>
        public static unsafe long GetContentType(long instance, long* args)
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).contentType);
        }

        /// <summary>
        /// Follows the same resolve, cast, read and wrap path as GetContentType; what a null
        /// fileName becomes is decided by ObjectToGCHandle.
        /// </summary>
        public static unsafe long GetFileName(long instance, long* args)
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).fileName);
        }

        /// <summary>
        /// The handle returned refers to whatever object the sectionData property returns; this
        /// method makes no copy of its own.
        /// </summary>
        public static unsafe long GetSectionData(long instance, long* args)
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).sectionData);
        }

        /// <summary>
        /// Last of the four accessors, identical in shape, reading sectionName.
        /// </summary>
        public static unsafe long GetSectionName(long instance, long* args)
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Networking.IMultipartFormSection)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).sectionName);
        }
    }

    /// <summary>
    /// Overrides neither creation method, so calls on it reach whatever the base class defines; it
    /// declares only a public parameterless constructor.
    /// </summary>
    public sealed class EmptyInstanceFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public EmptyInstanceFactory()
        {
        }
    }

    /// <summary>
    /// This factory and the file-section factory below both drop args, so each multipart section is
    /// built from ptr alone.
    /// </summary>
    public sealed class MultipartFormDataSectionFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.MultipartFormDataSection(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            // Like CreateInstance, this passes only the handle; args is not forwarded, so
            // both entry points yield an identical section.
            return new global::UnityEngine.Networking.MultipartFormDataSection(ptr);
        }
    }

    public sealed class MultipartFormFileSectionFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.MultipartFormFileSection(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            // args is not forwarded here either; both entry points construct the file section
            // from the handle alone.
            return new global::UnityEngine.Networking.MultipartFormFileSection(ptr);
        }
    }

    /// <summary>
    /// UnityWebRequest keeps both overloads; which one runs depends only on the method the caller
    /// picks, since the factory adds no logic.
    /// </summary>
    public sealed class UnityWebRequestFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.UnityWebRequest(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.Networking.UnityWebRequest(ptr, args);
        }
    }

    /// <summary>
    /// The async operation object is created from ptr like the others; this factory does not link
    /// it to any UnityWebRequest instance.
    /// </summary>
    public sealed class UnityWebRequestAsyncOperationFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.UnityWebRequestAsyncOperation(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.Networking.UnityWebRequestAsyncOperation(ptr, args);
        }
    }

    /// <summary>
    /// Base UploadHandler factory; the raw and file upload handlers have their own factories, so
    /// the caller's choice of factory decides the runtime type.
    /// </summary>
    public sealed class UploadHandlerFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.UploadHandler(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new global::UnityEngine.Networking.UploadHandler(ptr, args);
        }
    }

    /// <summary>
    /// Unlike most factories here, this one declares its constructor explicitly; it is empty and
    /// does the same as the implicit one would.
    /// </summary>
    public sealed class UploadHandlerFileFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public UploadHandlerFileFactory()
        {
        }

        /// <summary>
        /// Forwards ptr to the single-argument UploadHandlerFile constructor.
        /// </summary>
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.UploadHandlerFile(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            // Only the handle is passed, so this returns the same kind of object CreateInstance
            // does; args is not used.
            return new global::UnityEngine.Networking.UploadHandlerFile(ptr);
        }
    }

    /// <summary>
    /// The last factory; it repeats the handle-only construction used for the file upload handler.
    /// </summary>
    public sealed class UploadHandlerRawFactory : UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new global::UnityEngine.Networking.UploadHandlerRaw(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            // args is not used; the raw upload handler is built from the handle alone on both
            // paths.
            return new global::UnityEngine.Networking.UploadHandlerRaw(ptr);
        }
    }
}
