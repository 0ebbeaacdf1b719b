using UnityEngine;
using UnityEngine.EventSystems;
using BrireVio.Utils;


public class UIMoreGamesBtn : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData) {
		#if ELRALIO && ENTERPRISE_VERSION
		string store = SellerixEnterprise.GetInstance().GetStore();
		if (store == "GooglePlay")
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		#elif ELRALIO
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Publisher");
		#endif
	}
}
