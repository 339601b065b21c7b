/*
 * Damage-up buff widget that, besides the base clock, shows the effects listed by the buff's
 * buffFXf ids under its 'Part-DamageUp' root. Effects are taken from the pool once and kept in a
 * list. Later shows reactivate a kept object instead of pooling a new one, and Over hides them all
 * before the base teardown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillDamageUp : PartSkillBuffBase
    {
        private List<GameObject> list = new List<GameObject>();

        public PartSkillDamageUp()
        {

        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-DamageUp");
            root.gameObject.SetActive(false);
            base.Init(buff, parent, manager); 
        }

        private void ShowFxFirst()
        {
            GameObject go = null;
            for (int i = 0; i < Data.buffFXf.Length; i++)
            {
                go = null;
                // Ids without an effect config are skipped.
                Effectconfig data = XmlsManager.Inst.EffectConfigData.GetDataByID(Data.buffFXf[i]);
                if (data == null)
                {
                    continue;
                }
                for (int j = 0; j < list.Count; j++)
                {
                    // Matching is by substring of the object name. An effect whose name contains
                    // another effect's name can therefore be reused in its place.
                    if (list[j].name.Contains(data.effectname))
                    {
                        go = list[j];
                        go.SetActive(true);
                        break;
                    }
                }
                if (go == null)
                {
                    go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, data.effectname, Vector3.zero, Quaternion.identity);
                    list.Add(go);
                }
                // Each show reparents and resets the effect, so a reused effect sits at the root's
                // origin at unit scale.
                go.transform.parent = root;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
            }
        }

        public override void Refresh()
        {
            // Passes false, so the clock icon itself stays hidden.
            base.Refresh(false);
            ShowFxFirst();
        }

        public override void Over()
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            base.Over();
        }
    }
}
