/*
 * Loads a bundled asset fully into memory through the asset manager that Global.Startup sets.
 */
using System.IO;
using Core.PlatformSpecific.Android;

namespace Core.IO {
    public static class AssetConvert {
        public static MemoryStream AssetToStream(string assetPath) {
            try {
                var ret = new MemoryStream();
                var assetStream = Global.AssetManager.Open(assetPath);
                assetStream.CopyTo(ret);
                assetStream.Dispose();
                // Rewound so the caller reads from the start. Any failure, such as a missing
                // asset, yields null instead of a stream.
                ret.Position = 0;
                return ret;
            }
            catch {
                return null;
            }
        }
    }
}
