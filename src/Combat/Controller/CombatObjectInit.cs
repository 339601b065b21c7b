/*
 * Gives ObjDebug subclasses a read-only init flag set through _isInit.
 */
using Combat.Data;
using UnityEngine;

namespace Combat.Controller{
    public class CombatObjectInit:ObjDebug {

        protected bool _isInit = false;
        public bool isInit { get { return _isInit; } }
    }
}
