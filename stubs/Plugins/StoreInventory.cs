// Stand-in for the store plug-in (Soomla.Store.StoreInventory). Balances are kept in PlayerPrefs;
// no purchase ever completes here: BuyItem always throws, so nothing paid is unlocked. Only a
// test's own GiveItem call sets a paid item's balance.
using System;
using UnityEngine;

namespace Soomla.Store
{
	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string message) : base(message) { }
	}

	public class InsufficientFundsException : Exception
	{
		public InsufficientFundsException(string message) : base(message) { }
	}

	public static class StoreInventory
	{
		static string Key(string itemId) { return "Store-" + itemId; }

		public static int GetItemBalance(string itemId) { return PlayerPrefs.GetInt(Key(itemId), 0); }

		public static void GiveItem(string itemId, int amount)
		{
			PlayerPrefs.SetInt(Key(itemId), GetItemBalance(itemId) + amount);
			PlayerPrefs.Save();
		}

		public static void TakeItem(string itemId, int amount)
		{
			int balance = GetItemBalance(itemId);
			if (balance < amount) throw new InsufficientFundsException(itemId + ": balance " + balance + " is less than " + amount);
			PlayerPrefs.SetInt(Key(itemId), balance - amount);
			PlayerPrefs.Save();
		}

		public static void BuyItem(string itemId)
		{
			Debug.Log("Store: purchase of " + itemId + " not completed");
			throw new InsufficientFundsException("The purchase of " + itemId + " was not completed");
		}
	}
}
