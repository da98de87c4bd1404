/*
 * When the required InputField gets a submit event, a click is faked on the linked button. While
 * highlight is set, a pointer-enter is sent first and a pointer-exit follows after
 * highlightDuration seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace UnityEngine.UI {
	[RequireComponent(typeof (InputField))]
	[AddComponentMenu("UI/Extensions/Return Key Trigger")]
	public class ReturnKeyTriggersButton : MonoBehaviour, ISubmitHandler {
		private EventSystem _system;

		public Button button;
		private bool highlight = true;
		public float highlightDuration = 0.2f;

		private void Start() {
			_system = EventSystem.current;
		}

		private void RemoveHighlight() {
			button.OnPointerExit( new PointerEventData( _system ) );
		}

		public void OnSubmit(BaseEventData eventData) {
			if (highlight) button.OnPointerEnter(new PointerEventData(_system));
			button.OnPointerClick( new PointerEventData( _system ) );
			// Invoke finds RemoveHighlight by name and calls it after the delay, which is given in
			// seconds.
			if (highlight) this.Invoke("RemoveHighlight", highlightDuration);
		}
	}
}
