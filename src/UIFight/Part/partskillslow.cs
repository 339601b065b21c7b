/*
 * Slow buff widget bound to 'Part-BufferSlow' that shows pooled effects for the buff's buffFXf ids
 * and shows its clock icon on Refresh. Effects are kept in a list across shows and reused when a
 * name matches. Over hides every kept effect before the base teardown.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace UIFight.Part
{
    public class PartSkillSlow : PartSkillBuffBase
    {
        private List<GameObject> list = new List<GameObject>();

        public PartSkillSlow()
        {

        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferSlow");
            this.root.gameObject.SetActive(false);
            base.Init(buff, parent, manager);
            
        }

        private void ShowFxFirst()
        {
            GameObject go = null;
            for (int i = 0; i < Data.buffFXf.Length; i++)
            {
                go = null;
                Effectconfig data = XmlsManager.Inst.EffectConfigData.GetDataByID(Data.buffFXf[i]);
                // A missing config skips both the search and the pooling, so nothing is placed for
                // that id.
                for (int j = 0; data != null && j < list.Count; j++)
                {
                    // The first kept object whose name contains the effect name is reactivated, so
                    // list order decides between several matches.
                    if (list[j].name.Contains(data.effectname))
                    {
                        go = list[j];
                        go.SetActive(true);
                        break;
                    }
                }
                if (go == null && data != null)
                {
                    go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, data.effectname, Vector3.zero, Quaternion.identity);
                    list.Add(go);
                }
                if (go != null)
                {
                    go.transform.parent = root;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                }
                
            }
        }

        public override void Refresh()
        {
            // Passes true, so the clock icon shows together with the effects.
            base.Refresh(true);
            ShowFxFirst();
        }

        public override void Over()
        {
            // Hides every effect this widget has pooled, including ones the current buff does not
            // list.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            base.Over();
            
        }
    }
}
