/*
 * Registers eight non-consumable product ids with Unity IAP and handles the store's callbacks for
 * a single persistent PurchaseManager object. Awake builds the catalogue and starts
 * initialization. OnInitialized stores the controller and sets the ready flags that Buyproduct
 * checks before any purchase can start. ProcessPurchase turns each completed purchase into a
 * PlayerPrefs flag, then notifies the scene's "GameManager" object with SendMessage. The "ads"
 * flag it writes is the same key GoogleMobileAdsDemoScript.noAds reads, so buying that product
 * turns off every ad call there.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;

public class PurchaseManager : MonoBehaviour,IStoreListener
{

	/// <summary>
	/// Set by Awake as well as by GetInstance, so whichever copy woke last is the one returned.
	/// </summary>
	private static PurchaseManager Instance;

	public static bool initFinish=false;

	public IStoreController controller;

	public IExtensionProvider extensions;

	public const string ADS="school_ad";
	public const string TIPS1="school_walkthrough1";
	public const string TIPS2="school_walkthrough2";
	public const string TIPS3="school_walkthrough3";
	public const string TIPS4="school_walkthrough4";
	public const string TIPS5="school_walkthrough5";

	public const string TIPS6="school_walkthrough6";
	public const string ALLTIP="school_allwalkthrough";
	static Dictionary<string,int> cp;

	/// <summary>
	/// Builds a named, empty GameObject on first use; AddComponent runs Awake at once, which also
	/// assigns Instance and starts store initialization.
	/// </summary>
	public static PurchaseManager GetInstance(){
		if (Instance == null) {

			GameObject go = new GameObject ();
			go.name = "PurchaseManager";
			Instance = go.AddComponent (typeof(PurchaseManager)) as PurchaseManager;
		}
		return Instance;
	}

	public const string payTipName_head="school_walkthrough";

	/// <summary>
	/// DontDestroyOnLoad keeps this listener alive across scenes, because the store's callbacks can
	/// arrive after a scene change.
	/// </summary>
	void Awake(){
		Instance = this;
		DontDestroyOnLoad (this.gameObject);
		

			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(ADS, ProductType.NonConsumable);
			builder.AddProduct(ALLTIP, ProductType.NonConsumable);

		    builder.AddProduct(TIPS1, ProductType.NonConsumable);
		    builder.AddProduct(TIPS2, ProductType.NonConsumable);
		    builder.AddProduct(TIPS3, ProductType.NonConsumable);
		    builder.AddProduct(TIPS4, ProductType.NonConsumable);
		    builder.AddProduct(TIPS5, ProductType.NonConsumable);
		    builder.AddProduct(TIPS6, ProductType.NonConsumable);
			UnityPurchasing.Initialize(this, builder);



	}
	/// <summary>
	/// Scans every store product for an exact id match and returns its localized price, or "" when
	/// none matches. It reads controller, which is assigned only in OnInitialized, so it must not
	/// be called before then.
	/// </summary>
	public string GetPrice(string productName){

		var products = GetInstance().controller.products.all;
		for(int i=0;i<products.Length ; i++){
			if (products[i].definition.id == productName) {
				return products[i].metadata.localizedPriceString+"";
			}
		}

		return "";
	}
	/// <summary>
	/// When the store is not ready, it shows a failure message and closes the waiting indicator
	/// instead of starting a purchase.
	/// </summary>
	public void Buyproduct(string productName){
		print (productName);
		if (!initFinish) {
			GameManager.GetInstance ().showMessage ("Failed", "Store not ready");
			GameObject.Find ("GameManager").SendMessage ("closeWaiting");
			return;
		}
		// Ids are lowercased first, so "SCHOOL_AD" still matches the "school_ad" product.
		productName=productName.ToLower ();
		this.controller.InitiatePurchase(productName);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		initFinish=true;

		GameManager.storeInitOk=true;
		this.controller = controller;
		this.extensions = extensions;

		if (homePanel.instance != null) {
			homePanel.instance.storeIsInitOk ();
		}
	} 

	/// <summary>
	/// Returning Complete tells Unity IAP the purchase is finished. Ids with no matching case are
	/// still reported as Complete.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		switch (e.purchasedProduct.definition.id) {
		case TIPS1:
			PlayerPrefs.SetInt ("allTips1",1);
			
			// The "Buyhelp" message is sent only while a game scene is active; outside one, the
			// stored flag alone records the purchase.
			if(gameSceneManager.instance!=null){
				GameObject.Find("GameManager").SendMessage("Buyhelp");
			}
			break;
		case TIPS2:
			PlayerPrefs.SetInt ("allTips2",1);
			if(gameSceneManager.instance!=null){
				GameObject.Find("GameManager").SendMessage("Buyhelp");
			}
			
			break;
		case TIPS3:
			PlayerPrefs.SetInt ("allTips3",1);
			
			if(gameSceneManager.instance!=null){
				GameObject.Find("GameManager").SendMessage("Buyhelp");
			}
			
			break;
		case TIPS4:
			PlayerPrefs.SetInt ("allTips4",1);
			if(gameSceneManager.instance!=null){
				GameObject.Find("GameManager").SendMessage("Buyhelp");
			}
			
			break;
		case TIPS5:
			PlayerPrefs.SetInt ("allTips5",1);
			
			if(gameSceneManager.instance!=null){
				GameObject.Find("GameManager").SendMessage("Buyhelp");
			}
			
			break;
		case TIPS6:
			PlayerPrefs.SetInt ("allTips6",1);
			if(gameSceneManager.instance!=null){
				GameObject.Find("GameManager").SendMessage("Buyhelp");
			}
			
			break;
		case ALLTIP:
			PlayerPrefs.SetInt ("allTip",1);
			if(gameSceneManager.instance!=null){
				GameObject.Find("GameManager").SendMessage("Buyhelp");
			}
			
			break;
		case ADS:
			PlayerPrefs.SetInt ("ads",1);
			GameObject.Find("GameManager").SendMessage("RestoreAds");


			break;

		default:
			break;
		}


		return PurchaseProcessingResult.Complete;
	}


	/// <summary>
	/// Every failure reason gets the same "Failed" message.
	/// </summary>
	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		GameObject.Find("GameManager").SendMessage("Failed");

		
	}

	public void OnInitializeFailed(InitializationFailureReason error){
		Debug.Log("Initialize Faild");
	}

	/// <summary>
	/// While the store is uninitialized, this only closes the waiting indicator.
	/// </summary>
	public void Restore(){
		if (!initFinish) {
			GameObject.Find("GameManager").SendMessage("closeWaiting");
			return;
		}
	}
}
