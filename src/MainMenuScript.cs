/*
 * Drives the main menu by switching between four panels: each Show method deactivates all of them
 * through DisableAll and then activates one. Car choice and area unlocks are kept in
 * PlayerPrefHandler. Picking an open area loads scene 0 for the loader, while a locked area offers
 * a purchase whose completion refreshes the lock icons.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {
	public GameObject PanelMainMenu;
	public GameObject PanelCarSelect;
	public GameObject PanelCustomCar;
	public GameObject PanelAreaSelection;
	public GameObject[] AreaLockImages;
	public GameObject[] SelectedCarImage;
	public AudioSource clicksound;


	private string productkey=string.Empty;


	// Use this for initialization
	void Start () {
		
		PaymentManager.init ();
		ShowMainMenuPanel ();
		ShowLockIcon ();

	}
	
	void FixedUpdate () {

	}

	/// <summary>
	/// Subscribed only while the menu is enabled, so a finished purchase updates the lock icons on
	/// screen.
	/// </summary>
	void OnEnable(){
		PaymentManager.OnPurchased += ShowLockIcon;
	}
	void OnDisable(){
		PaymentManager.OnPurchased -= ShowLockIcon;
	}


	public void ShowMainMenuPanel(){
		clicksound.PlayOneShot (clicksound.clip);
		DisableAll ();
		PanelMainMenu.SetActive (true);
	}

	public void ShowCarSelectPanel(){
		clicksound.PlayOneShot (clicksound.clip);
		DisableAll ();
		PanelCarSelect.SetActive (true);
		for (int i = 0; i < SelectedCarImage.Length; i++) {

			DisableGameObject (SelectedCarImage [i]);
		}


		// The saved car index picks which highlight image to show, so it must lie within
		// SelectedCarImage.
		SelectedCarImage[PlayerPrefHandler.getSelectedCar ()].SetActive (true);
	}

	public void ShowCustomCarPanel(){

		DisableAll ();
		PanelCustomCar.SetActive (true);
		ShowAreaSelection ();
	}

	public void ShowAreaSelection(){

		clicksound.PlayOneShot (clicksound.clip);
		DisableAll ();
		SingletonBehaviour<AdsManager>.instance.ShowAd (AdsManager.AdPlacement.MainMenu);
		StartCoroutine (ShowAreaSelectionAfterWait ());
	}

	private IEnumerator ShowAreaSelectionAfterWait(){
		yield return new WaitForSeconds (0.5f);
		PanelAreaSelection.SetActive (true);
	}

	void DisableAll(){


		DisableGameObject (PanelMainMenu);
		DisableGameObject (PanelCarSelect);
		DisableGameObject (PanelCustomCar);
		DisableGameObject (PanelAreaSelection);


	}

	/// <summary>
	/// Skips unassigned references, so DisableAll works even when a panel is not set.
	/// </summary>
	void DisableGameObject(GameObject obj){

		if(obj){

			obj.SetActive (false);
		}
	}

	public void CarButtonPressed(int selectedCar){
		
		clicksound.PlayOneShot (clicksound.clip);
		PlayerPrefHandler.setSelectedCar (selectedCar);
		// Choosing a car resets the level progress to 1.
		PlayerPrefHandler.gameLevel = 1;

		for (int i = 0; i < SelectedCarImage.Length; i++) {

			DisableGameObject (SelectedCarImage [i]);
		}
		SelectedCarImage [selectedCar].SetActive (true);

	

	}

	public void backButtonPressed(){
		clicksound.PlayOneShot (clicksound.clip);
		DisableAll ();
		PanelCarSelect.SetActive (true);
	}

	public void RestorePurchase(){
		PaymentManager.RestorePurchase ();
	}

	public void SelectArea(int areaId){
		clicksound.PlayOneShot (clicksound.clip);
		// Start First Area
		if (PlayerPrefHandler.getUnlockArea (areaId) || areaId == 1) {

			// Area 1 is always playable. Other ids need a stored unlock, otherwise a dialog offers
			// to buy the unlock of all areas.
			StartGame (areaId);
			PlayerPrefHandler.areaNumber = areaId;
		} else {
			productkey ="YOUR_UNLOCK_ALL_AREAS_PRODUCT_ID";
			IOSDialog.Create ("Unlock all areas", "Buy the unlock of all areas?").OnComplete += onDialogClose;
		}
	}


	private void onDialogClose(IOSDialogResult result) {
		switch (result) {
		case IOSDialogResult.YES:
			// Buys the product id that SelectArea stored when it opened the dialog.
			PaymentManager.buyItem (productkey);
			break;
		case IOSDialogResult.NO:
			break;
		}
	}

	public void StartGame(int scene){
				
			Loader.levelToLoad = scene;
			SceneManager.LoadScene(0);
		
	}

	public void BuyCoin(){


	}

	public void ShowLockIcon(){

		// Areas 2 to 4 map to lock images 0 to 2; for example, area 3 shows AreaLockImages[1]
		// while it is still locked.
		for (int i = 2; i <= 4; i++) {

			AreaLockImages [i - 2].SetActive (!PlayerPrefHandler.getUnlockArea (i));
		}
	}



}
