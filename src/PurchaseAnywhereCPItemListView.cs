/*
 * Builds the grid of CP purchase items. CreateCpItems first filters the CpCharger product list to
 * exhibited products, keeping only listed ids when productIds is non-null. It then destroys the
 * old item views and instantiates one per remaining product. Finally it enables or disables each
 * buy button from the user's age and total purchase amount.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class PurchaseAnywhereCPItemListView : MonoBehaviour
{
	[SerializeField]
	private GameObject cpItemPrefab;

	[SerializeField]
	private GameObject cpItemViewRoot;

	private PurchaseAnywhereController controller;

	private List<CpProductMaster> cpItemList = new List<CpProductMaster>();

	private List<GameObject> CpItemViewList = new List<GameObject>();

	public void Init(PurchaseAnywhereController controller)
	{
		this.controller = controller;
	}

	public void UpdateCPBuyButtonsEnableState()
	{
		UserModel user = GameModel.Current.User;
		int? age = user.GetAge();
		// When the user's age is unknown, every button keeps its current enabled state.
		if (age.HasValue)
		{
			double data = user.TotalPurchaseAmount.Data;
			foreach (GameObject cpItemView in CpItemViewList)
			{
				PurchaseAnywhereCPItemView component = cpItemView.GetComponent<PurchaseAnywhereCPItemView>();
				component.UpdateEnableState(data, age.Value);
			}
		}
	}

	public void CreateCpItems(string[] productIds)
	{
		CreateCpItemsData(productIds);
		CreateCpItemButtons();
		UpdateCPBuyButtonsEnableState();
	}

	private void CreateCpItemsData(string[] productIds)
	{
		cpItemList.Clear();
		foreach (CpProductMaster cpProduct in GameModel.Current.CpCharger.CpProductlist)
		{
			if (!cpProduct.IsExhibition)
			{
				continue;
			}
			// A null productIds means no id filter, while an empty array filters out every
			// product.
			if (productIds != null)
			{
				bool flag = productIds.Any((string x) => x == cpProduct.ProductId);
				if (!flag)
				{
					continue;
				}
			}
			cpItemList.Add(cpProduct);
		}
	}

	private void CreateCpItemButtons()
	{
		foreach (GameObject cpItemView in CpItemViewList)
		{
			UnityEngine.Object.Destroy(cpItemView.gameObject);
		}
		CpItemViewList.Clear();
		// Items start at this local position and fill three per row, 108 units apart horizontally
		// and 78 units lower per row. The first three sit at x -146, -38 and 70, and the fourth
		// goes to (-146, -86).
		Vector3 vector = new Vector3(-146f, -8f, -1f);
		Vector3 vector2 = vector;
		int num = 0;
		foreach (CpProductMaster cpItem in cpItemList)
		{
			PurchaseAnywhereCPItemView purchaseAnywhereCPItemView = Utility.InstantiateGetComponent<PurchaseAnywhereCPItemView>(cpItemViewRoot, cpItemPrefab);
			purchaseAnywhereCPItemView.Init(controller);
			purchaseAnywhereCPItemView.transform.localPosition = vector2;
			purchaseAnywhereCPItemView.SetCpProductItemData(cpItem);
			vector2.x += 108f;
			num++;
			if (num % 3 == 0)
			{
				vector2.x = vector.x;
				vector2.y -= 78f;
				num = 0;
			}
			CpItemViewList.Add(purchaseAnywhereCPItemView.gameObject);
		}
	}
}
