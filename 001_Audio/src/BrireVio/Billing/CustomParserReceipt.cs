using System;
using UnityEngine;

namespace BrireVio.Billing
{
    // Pequeño custom parse tal y como recomienda el Asset de Unity.
    [Serializable]
    public class CustomParserReceipt
    {
        public string Store;
        public string TransactionID;
        public string Payload; // JSON containing the actual receipt (or an iOS receipt).

        public PayloadReceipt payloadParsed;

        // Hacemos un sólo nivel PayLoad, existen dobles niveles e incluso un json en un
        // json pero bueno suficiente para android e iOS.Para casos más complicados mejor
        // usar el Receipt Validation Asset.Esto es todavía más sencillo! Luego hay detalles
        // como por ejemplo si quieres que una subscripción esté en progreso, motivos de
        // cancelación etc...Necesitarías coger el receipt de iOS pues el Payload que nos
        // llega de iOS no está quizás suficientemente definido si quieres algo completo.
        public void ParseReceipt(string receipt)
        {
            // The outer receipt JSON is parsed into a separate instance; only its Payload string
            // is used, because Payload is itself JSON and needs a second parse.
            CustomParserReceipt parsed = JsonUtility.FromJson<CustomParserReceipt>(receipt);
            // FromJsonOverwrite fills the existing payloadParsed in place, so that object must
            // already exist, and fields missing from Payload keep their earlier values.
            JsonUtility.FromJsonOverwrite(parsed.Payload, payloadParsed);
        }

        [Serializable]
        public class PayloadReceipt
        {
            public string json;
            public string signature;
        }
    }
}
