/*
 * Handles flash-grenade hits. SetFlashTime reads duration, hold time, player id and peak alpha. A
 * hit on the local player turns on a screen mask and a frozen-frame texture. A hit on another
 * player swaps their skin shader to RimLightingShader and records the original shader with a
 * lifetime. OnUpdate must be called every frame by its owner. It captures one camera frame into
 * the texture, holds the peak alpha for the hold time, fades until the duration runs out, then
 * stops. It also counts down each recorded player and restores their shader. Init and Clear add
 * and remove the same event listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Combat;
using Combat.Controller;
using Broadcast;
using Combat.SkinMgr.Model;

namespace UIFight.Part {
    /// <summary>
    /// 闪光弹相关
    /// </summary>
    [Serializable]
    public class PartFlashLight {
        /// <summary>
        /// Per-player record of the shader to restore and its remaining time in seconds.
        /// </summary>
        public class FlashItem
        {
            public int PlayerId;
            public float Duration;
            public Shader shader;
        }

        /// <summary>
        /// Starting alpha of the frozen frame on a 0 to 1 scale: 95 / 255, about 0.3725.
        /// </summary>
        const float _tAlpha = 95f / 255;

        public Transform Root;
        public UISprite FlashMask;
        public UITexture FlashTexture;
        public Shader RimLightingShader;
        private float _flashDuration;
        private float _flashHoldTime;
        private float _alpha;
        private float _maxAlpha;
        private float _textureAlpha;
        private float _alphaOffset;
        private bool _startFlash;
        private Camera _camera;
        private Camera _uiCam;
        private bool _takePicture;

        /// <summary>
        /// Keyed by player id, with at most one record per player.
        /// </summary>
        private Dictionary<int,FlashItem> _dic=new Dictionary<int, FlashItem>();

        public void Init() {
            EventNotify.Add<object[]>((ushort)EventNotifyType.ReceiveFlashLight, this.SetFlashTime);
            EventNotify.Add<int>((ushort)EventNotifyType.ReceiveResetFlashShader, ReceiveResetShader);
            EventNotify.Add((ushort)EventNotifyType.ResetFlash, this.StopFlash);
            this._startFlash = false;
            this.FlashMask.enabled = false;
            this.FlashTexture.enabled = false;
            this._textureAlpha = _tAlpha;
        }

        private void StopFlash() {
            this._startFlash = false;
            this._alpha = 0;
            this.FlashMask.enabled = false;
            this.FlashTexture.enabled = false;
            if(_camera != null) {
                _camera.targetTexture = null;
            }
        }

        private void SetFlashTime(object[] data) {
            // Payload order: [0] fade duration, [1] hold time, [2] player id, [3] peak mask alpha.
            this._maxAlpha = (float)data[3];
            int playerId = (int)data[2];
            this._flashDuration = (float)data[0];
            this._flashHoldTime = (float)data[1];
            // A duration of zero or less ignores the hit, including for other players.
            if(this._flashDuration <= 0)
                return;

            if(CombatTool.first.ID != playerId)
            {
                var target = BasicController.Get(playerId);
                if(target == null)
                    return;
                var targetRoot = target.notify.broadcastFun<MonoBehaviour>((ushort)NotifyType.Skin); 
                if(targetRoot == null)
                    return;
                var targetSkin = targetRoot.GetComponent<CombatSkin>();
                // The original shader is saved only on the first hit. A second flash while the rim
                // shader is on does not overwrite the saved shader with the rim shader.
                if(!_dic.ContainsKey(playerId))
                {
                    var flashItem = new FlashItem();
                    flashItem.PlayerId = playerId;
                    _dic[playerId] = flashItem;
                    if(targetRoot != null)
                    {
                        _dic[playerId].shader = targetSkin.mt.shader;
                    }
                }
                targetSkin.mt.shader = RimLightingShader;
                // Each new hit restarts the player's lifetime at duration plus hold time.
                _dic[playerId].Duration = _flashDuration + _flashHoldTime;
            }
            else
            {
                // A flash weaker than the current mask alpha is ignored. For example, with alpha
                // 0.6 a hit with peak 0.4 changes nothing.
                if(this._maxAlpha <= this._alpha) {
                    return;
                }

                this._alpha = this._maxAlpha;
                this._startFlash = true;
                // Clearing _takePicture makes the next OnUpdate capture a fresh frame.
                this._takePicture = false;
                this._textureAlpha = _tAlpha;
                this.FlashMask.enabled = true;
                this.FlashTexture.enabled = true;
            }
            
        }

        public void OnUpdate() {
            // The scene camera is fetched lazily from the first player. Until it exists, neither
            // the fade nor the shader countdown runs.
            if(this._camera == null) {
                if(CombatTool.first != null) {
                    this._camera = ((FightController)CombatTool.first).look.scenecamera;
                }
            }
            if(this._camera == null)
                return;
 
            if(this._startFlash) {
                // The camera renders into the RenderTexture for one update and is detached on the
                // next, leaving a still frame in FlashTexture.
                if(!this._takePicture) {
                    this._camera.targetTexture = (FlashTexture.mainTexture as RenderTexture);
                    this._takePicture = true;
                } else {
                    if(_camera.targetTexture) {
                        this._camera.targetTexture = null;
                    }
                }

                // Both timers run down together, so the hold time is part of the total duration.
                this._flashHoldTime -= Time.deltaTime;
                this._flashDuration -= Time.deltaTime;

                if(this._flashHoldTime > 0)
                {
                    this._alpha = this._maxAlpha;
                    this._textureAlpha = _tAlpha;
                }
                else
                {
                    // Each frame subtracts alpha / remaining time × deltaTime, spreading the rest
                    // evenly over the time left. Example: alpha 0.8, 2 s left, dt 0.1 gives 0.76.
                    // Then 1.9 s left gives 0.72, a linear fade toward 0.
                    this._alphaOffset = this._alpha / this._flashDuration * Time.deltaTime;
                    this._alpha = Mathf.Max(0, this._alpha - this._alphaOffset);
                    this._alphaOffset = this._textureAlpha / this._flashDuration * Time.deltaTime;
                    this._textureAlpha -= this._alphaOffset;
                }

                this.FlashMask.alpha = this._alpha;
                this.FlashTexture.alpha = this._textureAlpha;
                // Once the duration goes negative, StopFlash hides both layers and releases the
                // camera target.
                if(this._flashDuration < 0) {
                    this.StopFlash();
                }
            }
            // Removal waits until after the loop, because changing the dictionary while
            // enumerating it throws. Only one id is removed per frame, and other expired records
            // get their shader reset again on later frames.
            int removeId = -100;
            foreach(var o in _dic.Values)
            {
                o.Duration -= Time.deltaTime;
                // The shader is restored when 1.5 s remain, not when the time reaches zero.
                if(o.Duration < 1.5f)
                {
                    ResetShader(o);
                    removeId = o.PlayerId;
                }
            }
            if(removeId != -100 && _dic.ContainsKey(removeId))
                _dic.Remove(removeId);
        }

        /// <summary>
        /// An external reset restores the shader but leaves the record, so OnUpdate still counts it
        /// down.
        /// </summary>
        private void ReceiveResetShader(int id)
        {
            if(_dic.ContainsKey(id))
                ResetShader(_dic[id]);
        }

        private void ResetShader(FlashItem flashItem)
        {
            var target = BasicController.Get(flashItem.PlayerId);
            if(target == null)
                return;
            var targetRoot = target.notify.broadcastFun<MonoBehaviour>((ushort)NotifyType.Skin);
            if(targetRoot != null)
            {
                // Every CombatSkin under the skin's parent gets the one shader saved from the
                // first skin.
                var parent = targetRoot.transform.parent;
                int tcount = parent.childCount;
                for(int index = 0; index < tcount; index++)
                {
                    var skin = parent.GetChild(index).GetComponent<CombatSkin>();
                    skin.mt.shader = flashItem.shader;
                }

            }
        }

        /// <summary>
        /// Releases the flash-light listener and the reset listeners.
        /// </summary>
        public void Clear() {
            EventNotify.Release<object[]>((ushort)EventNotifyType.ReceiveFlashLight, this.SetFlashTime);
            EventNotify.Release<int>((ushort)EventNotifyType.ReceiveResetFlashShader, ReceiveResetShader);
            EventNotify.Release((ushort)EventNotifyType.ResetFlash, this.StopFlash);
        }
    }
}
