using UnityEngine;

public class ApplicationInit : MonoBehaviour {
    public static bool IsCloseMultiLanguage = true;//关闭多语言设置，以用当前手机的特定语言
    void Start() {
        Application.runInBackground = true;
        Application.targetFrameRate = 30;
        QualitySettings.blendWeights = BlendWeights.FourBones;
        QualitySettings.SetQualityLevel(0);

        //安卓代码进来的消息捕获
        PhotonEventCall.InitEvent();

        if (AppStart.AppStartManager.Inst == null) {
            Object prefab = Resources.Load("appstart/__DonDestroy", typeof(GameObject));
            GameObject go = Instantiate(prefab) as GameObject;
            go.name = prefab.name;
            DontDestroyOnLoad(go);

            prefab = Resources.Load("appstart/__TipsSystem", typeof(GameObject));
            GameObject _go = Instantiate(prefab) as GameObject;
            DontDestroyOnLoad(_go);
            _go.transform.parent = go.transform;

            LoadingScenceProgressManager.AppInit();


            __MonoEvent.Init();

            go.AddComponent<AppStart.AppStartManager>();
        }

        GameStaticData.coreValue = IsCorrect();
    }
    public static UnityEngine.Font mCommonFont;

    //文件是否被串改：取签名的MD5，再转为int
    public static int IsCorrect() {
#if UNITY_ANDROID
        const int GET_SIGNATURES_64 = 64;
        const int GET_SIGNATURES = 134217768;
        AndroidJavaClass mainClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject application = mainClass.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject pm = application.Call<AndroidJavaObject>("getPackageManager");
        string packageName = application.Call<string>("getPackageName");
        AndroidJavaObject packageInfo = pm.Call<AndroidJavaObject>("getPackageInfo", packageName, GET_SIGNATURES_64);

        if (packageInfo == null) {
            packageInfo = pm.Call<AndroidJavaObject>("getPackageInfo", packageName, GET_SIGNATURES);
            Debug.LogError("PackageInfo###########" + GET_SIGNATURES);
        } else {
            Debug.LogError("PackageInfo###########" + GET_SIGNATURES_64);
        }

        AndroidJavaObject[] Signatures = packageInfo.Get<AndroidJavaObject[]>("signatures");
        if (Signatures != null && Signatures.Length > 0) {
            //得到MD5
            byte[] bytes = Signatures[0].Call<byte[]>("toByteArray");
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] _out = md5.ComputeHash(bytes);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < _out.Length; i++) {
                sb.Append(_out[i].ToString("X2"));
            }

            string _out1 = sb.ToString().ToUpper();

            System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
            for (int i = 0; i < _out1.Length; i++) {
                sb1.Append(_out1[i]);
            }

            Debug.LogError("IsCorrect - string ######" + sb1.ToString());
            Debug.LogError("IsCorrect - int ######" + sb1.ToString().GetHashCode());
            int _core = sb1.ToString().GetHashCode();

            return _core;
        }
#endif
        return 0;
    }
}
