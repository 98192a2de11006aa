/*
 * Caches one Material per bundle-and-texture key, built from a loaded texture and a shader found
 * by name. A first request reserves the key and starts an asynchronous texture load. Later
 * requests for the same key just queue their callbacks, and once the material exists every later
 * request is answered at once. When a load finishes, the material is created, every queued
 * callback receives it, and the reservation is removed. WaitForMaterialCreation lets a coroutine
 * wait until no reservation remains.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

namespace Assets.Scripts.Common
{
    /// <summary>
    /// マテリアル管理クラス
    /// </summary>
    public class MaterialManager
    {
        /// <summary>
        /// 作成済みマテリアルの管理Dictionary
        /// </summary>
        Dictionary<string, Material> createdMaterials;

        /// <summary>
        /// マテリアル取得の予約コールバック
        /// </summary>
        Dictionary<string, List<Action<Material>>> reservedCallbackActions;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MaterialManager()
        {
            // The key is the bundle name joined to the texture name, so with no bundle it is just
            // the texture name.
            createdMaterials = new Dictionary<string, Material>();
            reservedCallbackActions = new Dictionary<string, List<Action<Material>>>();
        }

        /// <summary>
        /// すべてのマテリアルが作成されるまで待機する
        /// </summary>
        public Coroutine WaitForMaterialCreation(MonoBehaviour mono)
        {
            return mono.StartCoroutine(this.WaitForMaterialCreationCoroutine());
        }

        /// <summary>
        /// すべてのマテリアルが作成されるまで待機する
        /// </summary>
        IEnumerator WaitForMaterialCreationCoroutine()
        {
            while (true)
            {
                // Checked once per frame, and finishes as soon as no load has queued callbacks.
                bool waiting = this.reservedCallbackActions.Any();
                if (waiting)
                {
                    yield return null;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// テクスチャからマテリアルを生成する
        /// アセットバンドルの依存関係は考慮していないため、依存するアセットバンドルがあればそちらも先に読み込んでおく必要がある
        /// </summary>
        public void LoadMaterial(string textureAssetName, string shaderName, Action<Material> onComplete)
        {
            // An empty bundle name selects the single-texture loader path below.
            LoadMaterial(string.Empty, textureAssetName, shaderName, onComplete);
        }

        /// <summary>
        /// テクスチャからマテリアルを生成する
        /// アセットバンドルの依存関係は考慮していないため、依存するアセットバンドルがあればそちらも先に読み込んでおく必要がある
        /// </summary>
        /// <param name="assetBundleName">Asset bundle name.</param>
        /// <param name="textureAssetName">Texture asset name.</param>
        /// <param name="shaderName">Shader name.</param>
        /// <param name="onComplete">マテリアル生成完了時に呼び出される</param>
        public void LoadMaterial(string assetBundleName, string textureAssetName, string shaderName, Action<Material> onComplete)
        {
            string keyName = string.Format("{0}{1}", assetBundleName, textureAssetName);
            if (this.createdMaterials.ContainsKey(keyName) == true)
            {
                // テクスチャが割り当てられたマテリアルが生成済みの場合
                onComplete(this.createdMaterials[keyName]);
                // Cached material: the callback runs synchronously, before LoadMaterial returns.
                return;
            }

            if (this.reservedCallbackActions.ContainsKey(keyName) == true)
            {
                // 既に読み込み予約済みの場合は読込が完了したコールバックだけ設定
                this.reservedCallbackActions[keyName].Add(onComplete);
                // A load for this key is already under way, so no second load is started.
                return;
            }

            // 読込み予約
            this.reservedCallbackActions[keyName] = new List<Action<Material>>() { onComplete };

            // With no bundle name, keyName equals textureAssetName, so the lookups in this lambda
            // use the same key.
            if (string.IsNullOrEmpty(assetBundleName) == true)
            {
                GameModel.Current.AssetLoader.GetTexture(
                    textureAssetName,
                    (texture) =>
                    {
                        this.CreateMaterial(texture, keyName, shaderName);
                        
                        List<Action<Material>> actions;
                        if (this.reservedCallbackActions.TryGetValue(textureAssetName, out actions) == false)
                        {
                            // No reservation remains, for example after Reset, so the material is
                            // cached but nobody is notified.
                            return;
                        }
                        foreach (var action in actions)
                        {
                            action(this.createdMaterials[textureAssetName]);
                        }
                        this.reservedCallbackActions.Remove(textureAssetName);
                    });
                return;
            }
            
            GameModel.Current.AssetLoader.GetTextures(assetBundleName, textures =>
            {
                // 取得できたアセットバンドルから必要なテクスチャを取得しマテリアルを作成する
                foreach (Texture2D texture in textures)
                {
                    // Only the first texture whose name matches is used.
                    if (texture.name == textureAssetName)
                    {
                        this.CreateMaterial(texture, keyName, shaderName);

                        List<Action<Material>> actions;
                        if (this.reservedCallbackActions.TryGetValue(keyName, out actions) == false)
                        {
                            break;
                        }
                        foreach (var action in actions)
                        {
                            action(this.createdMaterials[keyName]);
                        }
                        this.reservedCallbackActions.Remove(keyName);
                        break;
                    }
                }

                // 存在しないテクスチャが指定された場合の対策
                if (this.reservedCallbackActions.ContainsKey(keyName) == true)
                {
                    CustomDebug.Log(string.Format("Notfound TextureAssetName:{1} of AssetBundle:{0}", assetBundleName, textureAssetName));
                    this.reservedCallbackActions.Remove(keyName);
                }
            });
        }

        /// <summary>
        /// 全てのマテリアルキャッシュをクリアする
        /// </summary>
        public void Reset()
        {
            // Pending reservations are dropped. A load that finishes afterwards still caches its
            // material but calls no callbacks.
            this.reservedCallbackActions.Clear();

            if (this.createdMaterials != null)
            {
                foreach (var material in this.createdMaterials.Values)
                {
                    UnityEngine.Object.DestroyObject(material);
                }
                this.createdMaterials.Clear();
            }
        }

        /// <summary>
        /// テクスチャからマテリアルを生成する
        /// </summary>
        /// <returns>The material.</returns>
        /// <param name="texture">Texture.</param>
        Material CreateMaterial(Texture texture, string keyName, string shaderName)
        {
            // Keeps the existing material on a duplicate key, so a key never maps to two
            // materials.
            if (this.createdMaterials.ContainsKey(keyName) == false)
            {
                Material mat = new Material(Shader.Find(shaderName));
                mat.mainTexture = texture;
                this.createdMaterials.Add(keyName, mat);
            }

            return this.createdMaterials[keyName];
        }
    }
}
