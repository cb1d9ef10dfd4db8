/*
 * Connects UI buttons and text fields to a Tizen in-app purchase store through one shared
 * IAP_AppRequest, which Start fills with defaults and links to callBackHandler. The text-field
 * callbacks store user input in private fields. getItemList and doBuying copy that input into the
 * request, or show the current request value in the field's placeholder when the input is empty.
 * The store-calling handlers send the request through the StoreProvider singleton, disable the
 * pressed button and start a coroutine that re-enables it ten seconds later. Results arrive in
 * callBackHandler, which logs the payload for each request type or logs the error kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Tizen.IAP;

public class TizenSampleApp : MonoBehaviour {
	/// <summary>
	/// The user fields hold the last text passed in by the input callbacks. They stay null until
	/// their callback runs, and null or empty means the matching appReq value is kept.
	/// </summary>
	private string userMCC ;
	private string userMNC;
	private string userGrpId;
	private string userItemTypeCd;
	private string userBuyItemName;

	/// <summary>
	/// Sent as RequestCallbackUserData and cast back to SampleClass in callBackHandler, so any
	/// object of another type put here would make that cast throw.
	/// </summary>
	public SampleClass userData;
	StoreProvider storeObj = StoreProvider.Instance;
	/// <summary>
	/// One request object is reused by every store call, so values written by getItemList or
	/// doBuying carry over into all later calls, including getPurchasedList.
	/// </summary>
	IAP_AppRequest appReq = new IAP_AppRequest();
   
	// Use this for initialization
	void Start () 
	{
		// Start sets a default for every request field; the input handlers later replace only Mcc,
		// Mnc, ItemGroupId, ItemTypeCd and ItemName.
		appReq.Mode = "1";
		appReq.StartNumber = 1;
		appReq.EndNumber = 200;
		appReq.StartDate ="2014-01-01";
		appReq.EndDate = "2020-12-31";
		appReq.ItemId ="000000581522";
		appReq.ItemName = "item1";
		appReq.ItemGroupId = "100000070614";
		appReq.LanguageCd = "ENG";
		appReq.ItemTypeCd = "10";
		appReq.Mcc = "404";
		appReq.Mnc = "01";
		// Registering the handler here means every later store call made with appReq reports back
		// to callBackHandler.
		appReq.RequestCallbackHandler = callBackHandler;
		userData = new SampleClass(12);
		appReq.RequestCallbackUserData =  userData;		
	}
	
	// Update is called once per frame
	void Update () 
	{
    
	}

	/// <summary>
	/// Called by getItemList after the request is sent, so it logs the values that were actually
	/// used, each on its own line.
	/// </summary>
	public void  printAllDetails(string mcc ,string  mnc, string itemGroupId, string itemTypeCd)
	{
		Debug.Log("[UnityAppLOG]"+ mcc );
		Debug.Log("[UnityAppLOG]"+mnc);
		Debug.Log("[UnityAppLOG]"+itemGroupId);
		Debug.Log("[UnityAppLOG]"+itemTypeCd);
	}

	private void LogCheck(string log)
	{
    Debug.Log(log);
	}

// Callback Handler 
	public void callBackHandler(IAP_AppResponse response)
	{
    	
		Debug.Log("[ENTER CALLBACK ...........  UNITY APP");

		// Only the success branch logs a payload. Its request-type checks are separate ifs, so a
		// response logs the block for its own type. An error code with no matching branch logs
		// nothing past the entry line.
		if(response.ErrorCode == ErrorType.ERROR_NONE)
		{
			if(response.RequestCode == RequestType.REQ_COUNTRIES)
			{
				List<IAP_Country> countries = response.Countries;
				for(int i = 0 ; i <countries.Count ; i++)
				{
					Debug.LogError("[UnityAppLOG]"+countries[i].Name);
					Debug.LogError("[UnityAppLOG]"+countries[i].Mcc);
				}
			}
			if(response.RequestCode == RequestType.REQ_AVAILABLE_ITEMS)
			{
				List<IAP_Item> items = response.AvailableItems;
				for(int i =0 ; i <items.Count ; i++)
				{
					Debug.LogError("[UnityAppLOG]"+items[i].ItemName);
				}

			}
			if(response.RequestCode == RequestType.REQ_PURCHASED_ITEMS)
			{
				List<IAP_Item> items = response.PurchasedItems;
				for(int i =0 ; i <items.Count ; i++)
				{
					Debug.LogError("[UnityAppLOG]"+items[i].ItemName);
				}

			}

			if(response.RequestCode == RequestType.REQ_PURCHASE)
			{
				IAP_Purchase purchase = response.PurchaseOrder;
				Debug.LogError("[UnityAppLOG]Purchased Item is "+purchase.ItemName);
			}
			if(response.RequestCode == RequestType.REQ_NONE)
			{
				Debug.LogError("[UnityAppLOG]No Request type came in Callback ");
			}
       		// This cast runs for every successful response, whatever its request type.
       		SampleClass userDataCheck = (SampleClass)response.UserData;
       		Debug.LogError("User Data Value : "+userDataCheck.Value);
		}
		else if(response.ErrorCode == ErrorType.ERR_ALLOC_FAILED)
		{
		  		Debug.Log("[UnityAppLOG]Alloc Failed \n");
		  }
		else if(response.ErrorCode == ErrorType.ERR_APP_CONTROL)
		{
			Debug.Log("[UnityAppLOG]APP CONTROL ERROR\n");
		}
		else if(response.ErrorCode == ErrorType.ERR_RESULT_FAILED)
		{
			Debug.Log("[UnityAppLOG]Result Failed \n");

		}
		else if(response.ErrorCode == ErrorType.ERR_RESULT_CANCELLED)
		{
			Debug.Log("[UnityAppLOG] Result cancelled\n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_INPUT_FPTR)
		{
			Debug.Log("[UnityAppLOG] Invalid Input Fptr\n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_INPUT_PARAM)
		{
			Debug.Log("[UnityAppLOG] Invalid Input Param \n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_ITEM_GROUP_ID)
		{
			Debug.Log("[UnityAppLOG] Invalid Item Group ID\n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_ITEM_ID)
		{
			Debug.Log("[UnityAppLOG] Invalid Item Id \n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_ITEM_TX_ID)
		{
			Debug.Log("[UnityAppLOG] Invalid Transaction Id\n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_ITEM_TYPE_CD)
		{
			Debug.Log("[UnityAppLOG] Invalid Item Type \n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_MCC_PARAM)
		{
			Debug.Log("[UnityAppLOG] Invalid Mcc Param\n");
		}
		else if(response.ErrorCode == ErrorType.ERR_INVALID_MNC_PARAM)
		{
			Debug.Log("[UnityAppLOG] Invalid Param Mnc\n");
		}
		else if(response.ErrorCode == ErrorType.ERR_OTHER)
		{
			Debug.Log("[UnityAppLOG] Unknown Error \n");
		}
	}

	public void reEnableButton(Button button)
	{
   		button.interactable = true;
   	}
   
   	/// <summary>
   	/// The button is re-enabled after a fixed ten seconds, whether or not the callback has arrived
   	/// by then.
   	/// </summary>
   	IEnumerator WaitAndReEnableButton(Button button) 
	{
		Debug.Log("[UnityAppLOG]Before Waiting 10 seconds");
		yield return new WaitForSeconds(10);
		Debug.Log("[UnityAppLOG]After Waiting 10 Seconds");
		Debug.Log("[UnityAppLOG]ReEnabling Button\n");
		reEnableButton(button);	
	}

	/// <summary>
	/// Sends the request before disabling the button, so the callback could run while the button is
	/// still interactable.
	/// </summary>
	public void getMcclist(Button button)
	{
		storeObj.GetCountries(appReq);
		Debug.Log("[UnityAppLOG]Disabling button\n");
		button.interactable = false;
		Debug.Log("[UnityAppLOG]Fetching Mcc list\n");
		StartCoroutine(WaitAndReEnableButton(button));

	}
    
	/// <summary>
	/// Sends no store request. It only writes "01" into the MNC field's placeholder text and leaves
	/// appReq.Mnc unchanged.
	/// </summary>
	public void getMnclist(Button button)
	{
		Debug.Log("[UnityAppLOG]Disabling button\n");
		button.interactable = false;
		Debug.Log("[UnityAppLOG]Fetching Mnc list\n");
		// GameObject.Find returns null when no active object has this name, and the GetComponent
		// call would then throw. The scene therefore needs active objects named exactly as in
		// these Find calls.
		GameObject mncPlaceholder = GameObject.Find("MNC");
    	InputField mnPh  = mncPlaceholder.GetComponent<InputField>();
   		Text mnText = mnPh.placeholder.GetComponent<Text>();
		mnText.text = "01";
		StartCoroutine(WaitAndReEnableButton(button));

	}

   /// <summary>
   /// Unlike the other input callbacks, this one logs only when the text is non-empty.
   /// </summary>
   public void userMccInput(Text text)
   {
    	Debug.Log("User Input Data Being Fetched \n");
    	userMCC = text.text;
		if(!string.IsNullOrEmpty(userMCC))
		{
			LogCheck(userMCC);		
		}
  }
	
	public void userMncInput(Text text)
	{
		Debug.Log("User Input Data Being Fetched \n");
		userMNC = text.text;
		LogCheck(userMNC);
	}

	public void userGrpIdInput(Text text)
	{
		Debug.Log("User Input Data Being Fetched \n");
		userGrpId = text.text;
		LogCheck(userGrpId);
	}
	
	public void userItemTypeCode(Text text)
	{
		Debug.Log("User Input Data Being Fetched \n");
		userItemTypeCd = text.text;
		LogCheck(userItemTypeCd);
	}
	
	public void userBuyItemNameInput(Text text)
	{
		Debug.Log("User Input Data Being Fetched \n");
		userBuyItemName = text.text;
		LogCheck(userBuyItemName);
	}
	/// <summary>
	/// Also re-enables the Buy button. For each of the four fields, non-empty user input overwrites
	/// the request value; otherwise the current value is shown in that field's placeholder. For
	/// example, with no MCC entered, Mcc stays "404" from Start and the MCC placeholder displays
	/// "404".
	/// </summary>
	public void getItemList(Button button)
	{
		Debug.Log("[UnityAppLOG]Get Item List Button Pressed\n");
		Debug.Log("[UnityAppLOG]Disabling button\n");
		button.interactable = false;
	  	StartCoroutine(WaitAndReEnableButton(button));
  		GameObject buttonReEnable = GameObject.Find("Buy");
  		Button buyButton = buttonReEnable.GetComponent<Button>();
		buyButton.interactable = true;
		if(!string.IsNullOrEmpty(userMCC))
		{
			appReq.Mcc = userMCC;
		}
		else
		{
			GameObject mccPlaceholder = GameObject.Find("MCC");
			InputField mcPh  = mccPlaceholder.GetComponent<InputField>();
			Text mcText = mcPh.placeholder.GetComponent<Text>();
			mcText.text = appReq.Mcc;
		}
		if(!string.IsNullOrEmpty(userMNC))
		{
			appReq.Mnc = userMNC;
		}
		else
		{
			GameObject mncPlaceholder = GameObject.Find("MNC");
			InputField mnPh  = mncPlaceholder.GetComponent<InputField>();
			Text mnText = mnPh.placeholder.GetComponent<Text>();
			mnText.text = appReq.Mnc;
		}
		if(!string.IsNullOrEmpty(userGrpId))
		{
			appReq.ItemGroupId = userGrpId;
		}
		else
		{	
			GameObject grpIdPlaceholder = GameObject.Find("GrpIdInput");
			InputField grpIdPh  = grpIdPlaceholder.GetComponent<InputField>();
			Text grpIdText = grpIdPh.placeholder.GetComponent<Text>();
			grpIdText.text = appReq.ItemGroupId;
		}
		if(!string.IsNullOrEmpty(userItemTypeCd))
		{
			appReq.ItemTypeCd = userItemTypeCd;
		}
		else
		{
			GameObject itemTypeCodePlaceholder = GameObject.Find("ItemTypeCode");
			InputField itemTypeCodePh  = itemTypeCodePlaceholder.GetComponent<InputField>();
			Text itemTypeCodeText = itemTypeCodePh.placeholder.GetComponent<Text>();
			itemTypeCodeText.text = appReq.ItemTypeCd;		
		}
		// Sent only after all four fields are settled, so the request uses the merged values.
		storeObj.GetAvailableItems(appReq);
		printAllDetails(appReq.Mcc, appReq.Mnc, appReq.ItemGroupId,appReq.ItemTypeCd);

	}

	/// <summary>
	/// Sends appReq unchanged, carrying whatever getItemList last wrote into it, and re-enables the
	/// Buy button the same way getItemList does.
	/// </summary>
	public void getPurchasedList(Button button)
	{
		storeObj.GetPurchasedItems(appReq);
		button.interactable = false;
    	StartCoroutine(WaitAndReEnableButton(button));
  		GameObject buttonReEnable = GameObject.Find("Buy");
  		Button buyButton = buttonReEnable.GetComponent<Button>();
		buyButton.interactable = true;
	}

	/// <summary>
	/// Only ItemName is taken from input; ItemId and the other fields keep their current request
	/// values when the purchase is sent.
	/// </summary>
	public void doBuying(Button button)
	{
		
		if(!string.IsNullOrEmpty(userBuyItemName))
		{
			appReq.ItemName = userBuyItemName;
		}
		else
		{
			GameObject buyItemPlaceholder = GameObject.Find("BuyItem");
			InputField buyItemPh  = buyItemPlaceholder.GetComponent<InputField>();
			Text buyItemText = buyItemPh.placeholder.GetComponent<Text>();
			buyItemText.text = appReq.ItemName;
		}		
		storeObj.PurchaseItem(appReq);
     	button.interactable = false;
    	StartCoroutine(WaitAndReEnableButton(button));
	}
	 
}


/// <summary>
/// Its one static method has an empty body, so calling it has no effect.
/// </summary>
public class iPhoneSpeaker : MonoBehaviour 
{
	public static void ForceToSpeaker()
	{
	}
}
