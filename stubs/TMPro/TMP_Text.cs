// Stand-in for TextMesh Pro (TMPro), which cannot draw text here: a text keeps the string it is given.
using UnityEngine;

namespace TMPro
{
	public class TMP_Text : Behaviour
	{
		public string text = "";
	}
}
