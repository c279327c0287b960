using UniversalDataV3.Constants;
using UniversalDataV3.Node;

namespace UniversalXmlV3.Extern
{
    /// <summary>
    /// ƒанный класс может быть переопределен и заменен на пользовательский класс 
    /// </summary>
    public class ExternalFiles
    {
		/// <summary>
		/// ѕрос€тс€ вернуть ложь, если   импорт не должен быть выполнен
		/// ѕринимающий класс может вернуть ложь, и не выполн€ть действие.
		/// </summary>
		/// <param name="text">заголовок индикатора прогресса</param>
		/// <param name="directory">директори€</param>
		/// <param name="dataNodeBase">тип загружаемых данных</param>
		/// <returns>если возвращаетс€ false, то загрузка не происходит</returns>
		public bool ImportWithProgress(string text, ref string directory, ref DataNodeBase dataNodeBase)
		{
			// This default never vetoes: import always goes ahead, and directory and dataNodeBase
			// are returned as passed. A replacing class returns false to cancel the load.
			return true;
		}

		/// <summary>
		/// ѕрос€тс€ вернуть ложь, если экспорт не должен быть выполнен. ѕринимающий класс может вернуть ложь, и не выполн€ть действие.
		/// </summary>
		/// <param name="headerText">заголовок индикатора прогресса</param>
		/// <param name="dataNodeBase">ссылка на извлекаемый старший узел</param>
		/// <param name="directory">имена директории хранени€ узла</param>
		/// <param name="name">им€ всего ”зла</param>
		/// <returns>если возвращаетс€ false, то запись не происходит</returns>
		public bool ExportWithProgress(string headerText, DataNodeBase dataNodeBase, ref string directory, string name)
        {
			// Export likewise always goes ahead, and directory comes back unchanged.
			return true;
        }
    }
}
