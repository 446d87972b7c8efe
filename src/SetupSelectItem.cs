/*
 * Drives one item tile inside a ScrollingPanel. The panel broadcasts Selected and Deselected to
 * it. Selected fills the title, grade sprite and description, publishes them to UIStoremanager_sc
 * statics, and toggles the next buttons by lock state. Update reads the level of
 * ArmoryEquipButton.itemName each frame to refresh the title, color and sprite names, and
 * recomputes the lock state once after each enable.
 */
using UnityEngine;

public class SetupSelectItem : MonoBehaviour {
	public Animation selectedAnimation;
	public UILabel titleLabel;
	public UISprite gradeTexture;
	public UILabel descriptionLabel;
	public string title;
	public string description;

	public GameObject lockObject;
	public bool ignoreLockFlag;

	public ScrollingPanel scrollingPanel;
	public GameObject nextButton;
	public GameObject disabledNextButton;
	public bool forceNextButtonDisabled = false;

	protected bool unlocked = false;
	protected bool dirty = true;

	protected bool Available { get { return unlocked && !forceNextButtonDisabled; } }

	protected virtual void Selected() {
		if(selectedAnimation) {
			selectedAnimation.Play();
		}
		if(titleLabel) {
			titleLabel.text = Localization.Localize(title);
			UIStoremanager_sc.tile = titleLabel.text;
			// gradeTexture must be assigned whenever titleLabel is.
			gradeTexture.spriteName = GM.intance.ItemGradeKey[title];
		}
		if(descriptionLabel) {
			// Locked items show an empty description unless ignoreLockFlag is set.
			if(!unlocked && !ignoreLockFlag) {
				descriptionLabel.text = string.Empty;
			} else {
				descriptionLabel.text = Localization.Localize(description);
				UIStoremanager_sc.descript = descriptionLabel.text;
			}
		}
		// Only an unlocked item that is not force-disabled shows the live next button and runs
		// ApplySelection.
		if(!unlocked || forceNextButtonDisabled) {
			if(nextButton) {
				nextButton.SetActive(false);
			}
			if(disabledNextButton) {
				disabledNextButton.SetActive(true);
			}
		} else {
			if(nextButton) {
				nextButton.SetActive(true);
			}
			if(disabledNextButton) {
				disabledNextButton.SetActive(false);
			}
			ApplySelection();
		}
	}

	protected virtual void ApplySelection() {}
	protected virtual void ClearSelection() {}

	void Deselected() {
		if(selectedAnimation) {
			selectedAnimation.Stop();
		}
      	ClearSelection();
	}

	protected virtual void OnClick() 
    {
        // If ClickFocusManager refuses the click, nothing is selected.
        if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider)) return;
		SelectChild();
	}

	public void SelectChild() {
		if(scrollingPanel) {
			// Passing false only sets the panel's target; a spring panel then eases to this item
			// in LateUpdate.
			scrollingPanel.SelectChild(gameObject, false);
		}
	}

	public virtual void OnEnable() { dirty = true; }

	public virtual void Update ()
	{
		// The level is read under the item name plus itemlevel, and the ItemKey entry under the
		// name plus the level number, for example Sword3 for Sword at level 3.
		int itemLevel = Singleton<InventoryManager>.Instance.GetAchievementStatus_items(ArmoryEquipButton.itemName + "itemlevel");

		if (GM.intance.StrenYes[ArmoryEquipButton.itemName] == 1)
		{
			titleLabel.text = UIStoremanager_sc.tile + "lv" + itemLevel;
		}

        if (GM.intance.ItemKey.ContainsKey(ArmoryEquipButton.itemName + itemLevel.ToString()))
		{
            // Currency g, z or any other value picks the title color and the icon and frame sprite
            // names published to UIStoremanager_sc.
            if (GM.intance.ItemKey[ArmoryEquipButton.itemName + itemLevel.ToString()].currency == "g")
			{
                titleLabel.color = new UnityEngine.Color32(232, 206, 152, 255);
				UIStoremanager_sc.icoinname = "icon_coins";
				UIStoremanager_sc.uispriteinsert = "frameBottomSliced";
				UIStoremanager_sc.uispriteinsert1 = "";
			}

            else if (GM.intance.ItemKey[ArmoryEquipButton.itemName + itemLevel.ToString()].currency == "z")
			{
				titleLabel.color = new Color(0f, 255f, 255f);
				UIStoremanager_sc.icoinname = "zuanshi";
				UIStoremanager_sc.uispriteinsert = "UI_EquipmentInterface_FrameBottomSliced1";
				UIStoremanager_sc.uispriteinsert1 = "UI_EquipmentInterface_Frame2";
			}

			else
			{
				UIStoremanager_sc.icoinname = "jingjichang";
				UIStoremanager_sc.uispriteinsert = "UI_EquipmentInterface_FrameBottomSliced2";
				UIStoremanager_sc.uispriteinsert1 = "UI_EquipmentInterface_Frame1";
                titleLabel.color = new UnityEngine.Color32(255, 99, 0, 255);
			}
		}

		if (GM.intance.StrenYes[ArmoryEquipButton.itemName] == 1 && GM.intance.ItemKey.ContainsKey(ArmoryEquipButton.itemName + itemLevel.ToString()))
		{
            // The stored localized description serves as a format string, with the level entry's
            // fnctionvalue filling its placeholders.
            descriptionLabel.text = string.Format(UIStoremanager_sc.descript, GM.intance.ItemKey[ArmoryEquipButton.itemName + itemLevel.ToString()].fnctionvalue);
		}

		// Runs once after each enable; without a lockObject, the item counts as unlocked.
		if (dirty) 
		{
			dirty = false;
			unlocked = false;
			if(lockObject) 
			{
				if(!ignoreLockFlag) 
				{
					unlocked = true;
					if (!unlocked) 
					{
						lockObject.SetActive(true);
						if(selectedAnimation) 
						{
							selectedAnimation.gameObject.SetActive(false);
						}
					} else 
					{
						lockObject.SetActive(false);
						if(selectedAnimation) 
						{
							selectedAnimation.gameObject.SetActive(true);
						}
					}
				}
			} else 
			{
				unlocked = true;
			}
		}
	}
}
