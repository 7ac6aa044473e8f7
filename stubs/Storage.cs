// Replacement for Microsoft.Xna.Framework.Storage, the XNA 4.0 console's storage devices, which
// MonoGame does not have. It does the real work on files: each container is a folder under the
// user's local application data folder, so what is saved is there at the next start.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected => true;

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            CompletedResult result = new CompletedResult(state);
            result.Complete(new StorageDevice());
            callback?.Invoke(result);
            return result;
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), displayName);
            Directory.CreateDirectory(folder);
            CompletedResult result = new CompletedResult(state);
            result.Complete(new StorageContainer(folder));
            callback?.Invoke(result);
            return result;
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((CompletedResult)result).Value;
        }
    }

    public class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file) => File.Exists(Path.Combine(folder, file));
        public void DeleteFile(string file) => File.Delete(Path.Combine(folder, file));
        public Stream CreateFile(string file) => File.Create(Path.Combine(folder, file));
        public Stream OpenFile(string file, FileMode mode) => File.Open(Path.Combine(folder, file), mode);

        public void Dispose()
        {
        }
    }
}
