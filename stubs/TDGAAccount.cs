// Stand-in for TalkingData's analytics account: it logs the account that it opens.
using UnityEngine;

public class TDGAAccount {
	public string accountId;
	public static TDGAAccount SetAccount(string accountId) {
		Debug.Log("TalkingData account: " + accountId);
		return new TDGAAccount { accountId = accountId };
	}
}
