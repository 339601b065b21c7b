/*
 * Asset-loading contract: load an asset config with an optional callback, fetch or release assets
 * by resource type and name, and load scenes.
 */
using UnityEngine;


    public interface IAssetHelper
    {
        void LoadAssetConfig(string configxml, Callback callback = null);
        /// <summary>
        /// T must be a reference type because of the class constraint.
        /// </summary>
        T LoadAsset<T>(ResourceType type, string assetname) where T : class;
        void UnLoadAsset(ResourceType type, string assetname);
        void UnLoadAllAssetByType(ResourceType type);
        void UnLoadAllAsset();
        void LoadAssetScene(string sceneName);
        void LoadLevel(string sceneName);
    }
