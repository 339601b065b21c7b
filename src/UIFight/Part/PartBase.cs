/*
 * Base class for the fight-screen UI parts. It gives subclasses the current VR mode and empty
 * RefreshPosition and Clear hooks to override. Its helpers fetch a layout position or scale from
 * UIDefault, keyed by the transform's name and passed the current value, and swap a sprite image.
 */
using UnityEngine;
using Combat;

namespace UIFight.Part {

    public class PartBase : ObjDebug {

        protected EVRMode vrmode {
            get {
                return VRManager._Mode;
            }
        }

        /// <summary>
        /// 刷新最初位置，不保证目前的一定是 Init 后的最新
        /// </summary>
        public virtual void RefreshPosition() { }

        public virtual void Clear() { }

        /// <summary>
        /// 适配读取游戏内的位置
        /// </summary>
        public Vector3 LoadObjectAdaptivePosition(Transform t) {
            return UIDefault.GetLocalPosition(t.name, t.localPosition);
        }

        /// <summary>
        /// 适配读取游戏内的缩放大小
        /// </summary>
        public Vector3 LoadObjectAdaptiveScale(Transform t) {
            return UIDefault.GetLocalScale(t.name, t.localScale);
        }

        /// <summary>
        /// The atlas is replaced only when one is passed, so a call without it keeps the sprite's
        /// current atlas. The name is set after the atlas so it is looked up in the new atlas.
        /// MakePixelPerfect runs last so the size matches the new image.
        /// </summary>
        protected void updateSpriteImage(UISprite obj, string showImageName, bool makePerfect = false, UIAtlas atlas = null) {
            if(atlas != null) {
                obj.atlas = atlas;
            }
            obj.spriteName = showImageName;
            if(makePerfect) {
                obj.MakePixelPerfect();
            }
        }

    }
}
