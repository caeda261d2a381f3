// Stand-in for the few platform types the scripts name: Windows.Storage's picture library and
// folders (under the setting UNITY_PICTURES_DIR, default the user's Pictures folder), the
// Windows.UI.Xaml.Media.Imaging and System.Runtime.InteropServices.WindowsRuntime namespaces that
// files import, and the Android Java bridge classes (never made on this platform).
using System;
using System.IO;
using System.Threading.Tasks;

namespace Windows.Storage
{
    public enum KnownLibraryId { Music = 0, Pictures = 1, Videos = 2, Documents = 3 }

    public sealed class StorageFolder
    {
        public string Path { get; private set; }

        internal StorageFolder(string path)
        {
            Directory.CreateDirectory(path);
            Path = path;
        }
    }

    public sealed class StorageLibrary
    {
        public StorageFolder SaveFolder { get; private set; }

        /// <summary>The pictures library saves into the pictures folder; the others are not kept here.</summary>
        public static Task<StorageLibrary> GetLibraryAsync(KnownLibraryId libraryId)
        {
            if (libraryId != KnownLibraryId.Pictures) throw new NotSupportedException("Only the pictures library is available");
            return Task.FromResult(new StorageLibrary { SaveFolder = KnownFolders.PicturesLibrary });
        }
    }

    public static class KnownFolders
    {
        static string Pictures
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PICTURES_DIR") ?? Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.DoNotVerify); }
        }

        public static StorageFolder PicturesLibrary { get { return new StorageFolder(Pictures); } }
        public static StorageFolder CameraRoll { get { return new StorageFolder(Path.Combine(Pictures, "Camera Roll")); } }
    }
}

namespace Windows.UI.Xaml.Media.Imaging
{
    /// <summary>Imported by SensorsManager, which uses nothing from it.</summary>
    public sealed class WriteableBitmap { }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>Imported by ClickHandler and FingerCursorHandler, which use nothing from it.</summary>
    public struct EventRegistrationToken { }
}

namespace UnityEngine
{
    /// <summary>Android's Java bridge; StereoDisplayController only declares fields of these.</summary>
    public class AndroidJavaObject { }

    public class AndroidJavaClass : AndroidJavaObject { }
}
