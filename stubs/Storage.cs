// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Storage, which MonoGame does not have.
// Only the members the game calls. A container is a real folder, named after its display
// name, under the user's data folder (XDG_DATA_HOME or ~/.local/share); each call completes
// at once and its callback runs before it returns.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected
        {
            // Always true in this stub, unlike XNA, where it turns false once the chosen device is
            // removed.
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return Complete(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<object>)result).Result as StorageDevice;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.Create), displayName);
            Directory.CreateDirectory(folder);
            return Complete(new StorageContainer(folder), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<object>)result).Result as StorageContainer;
        }

        private static IAsyncResult Complete(object value, AsyncCallback callback, object state)
        {
            Task<object> task = new Task<object>(s => value, state);
            task.RunSynchronously();
            if (callback != null) callback(task);
            return task;
        }
    }

    public class StorageContainer : IDisposable
    {
        private string folder;

        public StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode mode)
        {
            return File.Open(Path.Combine(folder, file), mode);
        }

        // Each file is written straight to the folder, so closing the container has nothing to commit.
        public void Dispose()
        {
        }
    }
}
