/*
 * Opens a dialog on click. A prefab with a UIDialogBox is spawned once and reused; with no prefab
 * set, UIManager shows a standard text dialog instead.
 */
using UnityEngine;

public class ShowDialogBoxButton : MonoBehaviour {
	public GameObject dialogBoxPrefab;
	public string standardDialogText;
	public string acceptButtonText;
	public string titleText;
	
	private UIDialogBox dialog;

	void OnClick () {
		
        // The tutorial event fires for two tutorial states before the focus check, so it is raised
        // even when the click is then refused.
        if (Singleton<InventoryManager>.Instance.GetotherData("NowTutorialState") == Common_clamp.get_liner_hash("Tutorial_1-1-3", 0u) || Singleton<InventoryManager>.Instance.GetotherData("NowTutorialState") == Common_clamp.get_liner_hash("Tutorial_2-1-1", 0u))
        {
            EventManager.RaiseOnChangeTurorialState();
        }

        if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider))
        {
            return;
        }

		if(dialogBoxPrefab != null) {
			// The spawned dialog is cached, so later clicks show the same instance.
			if(dialog == null) {
				GameObject go = Singleton<UIManager>.Instance.SpawnPrefab(dialogBoxPrefab);
				dialog = go.GetComponent<UIDialogBox>();
				Logger.Assert(dialog != null, "Trying to spawn a dialog that doesn't have a UIDialogBox in its root! (" + dialogBoxPrefab.name + ")");
			}
			
			if(dialog != null) {
				Singleton<WindowManager>.Instance.ShowDialog(dialog);
			}
		} else {
			Singleton<UIManager>.Instance.ShowDialog(standardDialogText, acceptButtonText, null, titleText, null);
		}
	}
}
