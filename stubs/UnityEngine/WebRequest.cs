// Stand-in for the engine's web request classes that 006's factories construct (WWWForm,
// WWWTranscoder, CertificateHandler, DownloadHandler and its kinds, the multipart form sections,
// UnityWebRequest and its async operation, UploadHandler and its kinds): the called constructors
// and IMultipartFormSection's four properties only. Each object keeps its native object in m_Ptr.
using System;

namespace UnityEngine
{
    public class WWWForm
    {
        public IntPtr m_Ptr;
        public WWWForm(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe WWWForm(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public class WWWTranscoder
    {
        public IntPtr m_Ptr;
        public WWWTranscoder(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe WWWTranscoder(UIntPtr ptr, long* args) : this(ptr) { }
    }
}

namespace UnityEngine.Networking
{
    public interface IMultipartFormSection
    {
        string sectionName { get; }
        byte[] sectionData { get; }
        string fileName { get; }
        string contentType { get; }
    }

    /// <summary>The form sections hold the values the native side gives them.</summary>
    public class MultipartFormDataSection : IMultipartFormSection
    {
        public IntPtr m_Ptr;
        public MultipartFormDataSection(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public string sectionName { get; set; }
        public byte[] sectionData { get; set; }
        public string fileName { get; set; }
        public string contentType { get; set; }
    }

    public class MultipartFormFileSection : IMultipartFormSection
    {
        public IntPtr m_Ptr;
        public MultipartFormFileSection(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public string sectionName { get; set; }
        public byte[] sectionData { get; set; }
        public string fileName { get; set; }
        public string contentType { get; set; }
    }

    public class CertificateHandler
    {
        public IntPtr m_Ptr;
        public CertificateHandler(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe CertificateHandler(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public class DownloadHandler
    {
        public IntPtr m_Ptr;
        public DownloadHandler(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe DownloadHandler(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer(UIntPtr ptr) : base(ptr) { }
        public unsafe DownloadHandlerBuffer(UIntPtr ptr, long* args) : base(ptr) { }
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        public DownloadHandlerFile(UIntPtr ptr) : base(ptr) { }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
        public DownloadHandlerScript(UIntPtr ptr) : base(ptr) { }
        public unsafe DownloadHandlerScript(UIntPtr ptr, long* args) : base(ptr) { }
    }

    public class UnityWebRequest
    {
        public IntPtr m_Ptr;
        public UnityWebRequest(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe UnityWebRequest(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public class UnityWebRequestAsyncOperation
    {
        public IntPtr m_Ptr;
        public UnityWebRequestAsyncOperation(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe UnityWebRequestAsyncOperation(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public class UploadHandler
    {
        public IntPtr m_Ptr;
        public UploadHandler(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe UploadHandler(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public sealed class UploadHandlerFile : UploadHandler
    {
        public UploadHandlerFile(UIntPtr ptr) : base(ptr) { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(UIntPtr ptr) : base(ptr) { }
    }
}
