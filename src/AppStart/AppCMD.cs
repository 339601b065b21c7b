/*
 * ExecuteCMD reports every command as not handled by returning false, and dmgopen exposes a
 * private flag read-only.
 */
using UnityEngine;

namespace AppStart
{
    public class AppCMD
    {
        private static bool _dmgopen;
        public AppCMD()
        { }
        static public bool dmgopen
        {
            get
            {
                return _dmgopen;
            }
        }
        static public bool ExecuteCMD(string content)
        {
            return false;
        }
    }
}
