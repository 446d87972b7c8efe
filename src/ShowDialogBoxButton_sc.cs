/// <summary>
/// The store's button that opens the upgrade dialog. itemName is the item the dialog is for;
/// UIStoremanager_sc keeps it current.
/// </summary>
public class ShowDialogBoxButton_sc : ShowDialogBoxButton {
	public static string itemName;
}
