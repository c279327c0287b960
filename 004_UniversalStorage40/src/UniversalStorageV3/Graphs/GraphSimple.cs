/*
 * Holds a parameterless constructor and a Simple method that takes a StorageMain and a header
 * text. Both bodies are empty, so calling them has no effect.
 */
using UniversalStorageV3.Main;
using XUtils.Device.WebV2;
using XUtils.Extends;
using EvtaDor.Graph;
using EvtaDor.Navigate;
using XUtils.Web;

namespace UniversalStorageV3.Graphs {
	public class GraphSimple {

		#region Constructor

		public GraphSimple() {
		}


		#endregion

		#region Public Behavior

		public void Simple(StorageMain storage, string dlgHeaderText) {
		}

		#endregion

	}
}
