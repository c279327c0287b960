/*
 * Lists the XML files in one fixed server directory, loads the first of them as text, removes its
 * backslashes, deserializes it into a DataValueInfoDevice and shows it in a viewer. Each step
 * starts inside the callback of the server call before it, so the order is fixed by the callbacks.
 */
using System;
using System.Text;
using System.Windows;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.Viewers;
using UniversalStorageV3.Test;
using EvtaDor.Server;
using XUtils.Xml;

namespace UniversalStorageV3.FilesToStorage {
	public class FromFilesToStorage {

		/// <summary>
		/// Shared by Test and ReadFileFromServer. The static constructor creates it, so it is ready
		/// before either method runs.
		/// </summary>
		private static HttpServeDirAndFileUtils serverUserDataFiles;

		#region Test
		public static void Test() {
			string[] files = null;

			string path = "CommonTasksAndGames/TestAndDemo/01/01/DataFromUser";

			// The file names are only known inside this callback, so the read of the first match
			// starts from here and not after GetFiles returns.
			serverUserDataFiles.GetFiles(path, (statusOut, dataOut, tagOut) => {
				files = dataOut;
				ReadFileFromServer(path, dataOut[0]);
			},"*.xml"
			);


		}

		private static void ReadFileFromServer(string path, string name) {
			serverUserDataFiles.FileLoadAsText(path, name, (statusOut,dataOut, tagOut) => {
				StringBuilder sb;
				sb = new StringBuilder(dataOut);
				// Every backslash is stripped before the text is passed to the XML deserializer.
				sb.Replace(@"\", "");
				DataValueInfoDevice data = XmlSerialization.XmlStringToClass<DataValueInfoDevice>(sb.ToString());
				ViewerDataStructure.Show("Test",data);
				
			});
		}
		#endregion
		
		#region Constructor

		static FromFilesToStorage() {
			serverUserDataFiles = new HttpServeDirAndFileUtils(HttpServeDirAndFileUtils.EnumStorageLocation.Web, "http://files.example/WebUsersData/ServerDirAndFileUtilsV2.php") {
				Pass = "PASSWORD_PLACEHOLDER",
				EventOnUIDispatcher = true,
			};
		}

		#endregion

	}
}
