// Stand-in for Unity's UnityEngine.EventSystems, which cannot run here: the example host delivers a
// pointer click to each IPointerClickHandler on the object clicked.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
