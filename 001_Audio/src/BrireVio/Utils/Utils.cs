using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace BrireVio.Utils
{
    public static class Utils
    {
        static System.Random rng = new System.Random();  

        // Extension para añadir a los IList
        public static void ShuffleList<T>(this IList<T> list)  
        {  
            int n = list.Count;  
            while (n > 1) {  
                n--;  
                int k = rng.Next(n + 1);  
                T value = list[k];  
                list[k] = list[n];  
                list[n] = value;  
            }  
        }

        //--------------------------------------------------------------
        public static string ConcatenateStrings(params string[] strings)
        {
            string stringRes = "";

            foreach (string str in strings)
            {
                stringRes += str;
            }

            return stringRes;
        }

        //--------------------------------------------------------------
        public static string GetString(byte[] bytes)
        {
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        //--------------------------------------------------------------
        public static int GetSDKInt()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            var version = new AndroidJavaClass("android.os.Build$VERSION");
            int apiLevel = version.GetStatic<int>("SDK_INT");
            return apiLevel;
#endif
            return 0;
        }
    }
}
