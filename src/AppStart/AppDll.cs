/*
 * Groups start-up entry points for the app. Of the members shown, only the reboot path acts: both
 * Dll_Reboot overloads end in PhonePlatformEvent.PlatFormRestart, and the object overload ignores
 * its argument.
 */
using UnityEngine;

namespace AppStart
{
    public class AppDll
    {
        

        public AppDll()
        {
        }

        public void Init()
        {
           
        }

        public void Clear()
        {
          
        }
        
        public void Update()
        {
            
        }

        public void DllDownloadComplete()
        {
          
        }

        public void DllNotDownload()
        {
          
        }

        private void Dll_Reboot(object obj)
        {
            this.Dll_Reboot();
        }

        private void Dll_Reboot()
        {
            PhonePlatformEvent.PlatFormRestart();
        }
    }
}
