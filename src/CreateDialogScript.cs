using UnityEngine;

/// <summary>
/// Turns a choice block, the lines from "[SQ]" through "[s]", into the 20 entries that the message
/// window draws: [0] the count of entries in use ("5" for 2 choices, "7" for 3, "9" for 4), then
/// for each choice its jump target (a whole scenario line, such as "*left") and its caption.
/// A choice line reads [link target=*left]Go left[endlink].
/// </summary>
public class CreateDialogScript : MonoBehaviour
{
	public static CreateDialogScript instanse;

	void Start ()
	{
		instanse = this;
	}

	public string[] CreateDialog (int cnt, string[] stgs)
	{
		char[] separator = new char[] { '[', ']' };
		string[] select = new string[20];
		int num = 1;
		for (int i = 1; i < cnt - 1; i++) {
			string[] arr = stgs[i].Split (separator, System.StringSplitOptions.RemoveEmptyEntries);
			select[num] = arr[0].Substring (arr[0].IndexOf ("=") + 1);
			select[num + 1] = arr[1];
			num += 2;
		}
		select[0] = string.Empty + num;
		return select;
	}
}
