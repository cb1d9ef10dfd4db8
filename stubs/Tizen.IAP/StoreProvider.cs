// Stand-in for the Tizen store's in-app-purchase plugin (Tizen.IAP), not the store: a small catalogue of its own,
// filtered by the request. Purchases answer unpaid (ERR_RESULT_CANCELLED) unless a test's own call marks the item paid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tizen.IAP
{
	public enum ErrorType
	{
		ERROR_NONE, ERR_ALLOC_FAILED, ERR_APP_CONTROL, ERR_RESULT_FAILED, ERR_RESULT_CANCELLED, ERR_INVALID_INPUT_FPTR, ERR_INVALID_INPUT_PARAM,
		ERR_INVALID_ITEM_GROUP_ID, ERR_INVALID_ITEM_ID, ERR_INVALID_ITEM_TX_ID, ERR_INVALID_ITEM_TYPE_CD, ERR_INVALID_MCC_PARAM, ERR_INVALID_MNC_PARAM, ERR_OTHER
	}

	public enum RequestType
	{
		REQ_NONE, REQ_COUNTRIES, REQ_AVAILABLE_ITEMS, REQ_PURCHASED_ITEMS, REQ_PURCHASE
	}

	public class IAP_AppRequest
	{
		public string Mode, StartDate, EndDate, ItemId, ItemName, ItemGroupId, LanguageCd, ItemTypeCd, Mcc, Mnc;
		public int StartNumber, EndNumber;
		public Action<IAP_AppResponse> RequestCallbackHandler;
		public object RequestCallbackUserData;
	}

	public class IAP_AppResponse
	{
		public ErrorType ErrorCode;
		public RequestType RequestCode;
		public List<IAP_Country> Countries;
		public List<IAP_Item> AvailableItems, PurchasedItems;
		public IAP_Purchase PurchaseOrder;
		public object UserData;
	}

	public record IAP_Country(string Name, string Mcc);
	public record IAP_Item(string ItemId, string ItemName, string ItemGroupId, string ItemTypeCd);
	public record IAP_Purchase(string ItemName);

	public class StoreProvider
	{
		static StoreProvider mInstance;
		static readonly IAP_Country[] mCountries = { new("India", "404"), new("Korea", "450"), new("United States", "310") };
		static readonly IAP_Item[] mItems =
		{
			new("000000581522", "item1", "100000070614", "10"), new("000000581523", "item2", "100000070614", "10"),
			new("000000581524", "item3", "100000070614", "00"), new("000000581525", "item4", "100000070615", "10")
		};
		readonly HashSet<string> mPaid = new HashSet<string>();

		public static StoreProvider Instance { get { return mInstance ??= new StoreProvider(); } }

		// For a test's own call only.
		public void MarkPaid(string pItemName) { mPaid.Add(pItemName); }

		public void GetCountries(IAP_AppRequest pRequest) { Answer(pRequest, RequestType.REQ_COUNTRIES, r => r.Countries = mCountries.ToList()); }
		public void GetAvailableItems(IAP_AppRequest pRequest) { Answer(pRequest, RequestType.REQ_AVAILABLE_ITEMS, r => r.AvailableItems = mItems.Where(i => i.ItemGroupId == pRequest.ItemGroupId && i.ItemTypeCd == pRequest.ItemTypeCd).ToList()); }
		public void GetPurchasedItems(IAP_AppRequest pRequest) { Answer(pRequest, RequestType.REQ_PURCHASED_ITEMS, r => r.PurchasedItems = mItems.Where(i => mPaid.Contains(i.ItemName)).ToList()); }

		public void PurchaseItem(IAP_AppRequest pRequest)
		{
			Answer(pRequest, RequestType.REQ_PURCHASE, r =>
			{
				if (mPaid.Contains(pRequest.ItemName))
					r.PurchaseOrder = new IAP_Purchase(pRequest.ItemName);
				else
					r.ErrorCode = ErrorType.ERR_RESULT_CANCELLED;
			});
		}

		void Answer(IAP_AppRequest pRequest, RequestType pType, Action<IAP_AppResponse> pFill)
		{
			IAP_AppResponse lResponse = new IAP_AppResponse { RequestCode = pType, UserData = pRequest.RequestCallbackUserData };
			if (!Regex.IsMatch(pRequest.Mcc ?? "", @"^\d{3}$"))
				lResponse.ErrorCode = ErrorType.ERR_INVALID_MCC_PARAM;
			else if (!Regex.IsMatch(pRequest.Mnc ?? "", @"^\d{2,3}$"))
				lResponse.ErrorCode = ErrorType.ERR_INVALID_MNC_PARAM;
			else
				pFill(lResponse);
			pRequest.RequestCallbackHandler(lResponse);
		}
	}
}
