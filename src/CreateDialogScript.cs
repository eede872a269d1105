using UnityEngine;

/// <summary>
/// Turns a choice block, the lines from "[SQ]" through "[s]", into what the message window draws:
/// [0] the array's length ("5" for 2 choices, "7" for 3, "9" for 4), then for each choice its
/// jump target (a whole scenario line, such as "*left") and its caption. A choice line reads
/// [link target=*left]Go left[endlink].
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
		System.Collections.Generic.List<string> select = new System.Collections.Generic.List<string> ();
		select.Add (string.Empty);
		for (int i = 0; i < cnt; i++) {
			int target = stgs[i].IndexOf ("target=");
			int close = stgs[i].IndexOf ("]");
			if (stgs[i].StartsWith ("[link") && target != -1 && close > target) {
				select.Add (stgs[i].Substring (target + 7, close - target - 7).Trim (' ', '"', '\''));
				string caption = stgs[i].Substring (close + 1);
				int end = caption.IndexOf ("[endlink]");
				select.Add (end == -1 ? caption : caption.Substring (0, end));
			}
		}
		select[0] = string.Empty + select.Count;
		return select.ToArray ();
	}
}
