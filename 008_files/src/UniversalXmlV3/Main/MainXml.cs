using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using UniversalDataV3.Constants;
using UniversalDataV3.DataStore;
using UniversalDataV3.InfGroups;
using UniversalDataV3.Items;
using UniversalDataV3.Others;
using UniversalDataV3.Relations;
using UniversalDataV3.ValuesGraphics;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.Values;

using UniversalXmlV3.Values;

using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;

namespace UniversalXmlV3.Main
{
    /// <summary>
    /// Разбор CompositeElement данных в Xml файлы параметров
    /// </summary>
    internal class MainXml : IDataStoreXml
    {
		private enum EnumStoreType { Store, Update }
		/// <summary>
		/// Counts values handled in the current operation. Every public Save, Update and Load
		/// resets it to zero.
		/// </summary>
		private int itemProcessed = 0;                          // Обработано строк
        private int stepItems = 10;                             // Шаг исполнения строк
        internal DelegateEventProgress delegateEventProgress = null;
		private bool stopRequest = false;						// Нужно остановить выполнение
		private object stopRequestLock = new object();          // Объект дл€ блокировки делегата делени€
		/// <summary>
		/// Each public Save or Update sets this. Calling ValueToXml or ValuesToXml directly uses
		/// whichever mode was set last.
		/// </summary>
		private EnumStoreType storeType = EnumStoreType.Store;  // “ип сохранени€ данных
		private Constants.EnumStoreValuesType storeValuesType = Constants.EnumStoreValuesType.ExtBin;

		/// <summary>
		/// —писок значений всех текущих Элементов из Xml
		/// </summary>
		/// <param name="directory">ƒиректори€ значений</param>
		/// <param name="all">возможна подгрузка информационной группы и вложенных Items</param>
		/// <returns>—писок , отображающий структуру папок с файлами значений</returns>
		internal List<DataValueExtBase> ValuesFromXml(string directory, bool all)
		{
			string[] dirs = Directory.GetFileSystemEntries(directory, "V???????.*");
			// Seven-digit zero padding makes string order equal numeric order, so V0000002 sorts
			// before V0000010. Values therefore come back in the index order ValuesToXml gave
			// them.
			Array.Sort(dirs);
			List<DataValueExtBase> valuesAll = new List<DataValueExtBase>();
			DataValueExtBase dataValueBase = null;

			foreach (string dir in dirs)
			{
				// A stop request returns the values read so far rather than failing.
				if (stopRequest)
					return valuesAll;

				dataValueBase = null;

				// An entry without an extension is a MainHigh value folder, read through its
				// Value.xml. Of the files, only .xml ones are read, so a .cmt of the same name is
				// skipped.
				if (Path.HasExtension(dir))
				{
					if (Path.GetExtension(dir) == ".xml")
					{
						dataValueBase = ValueFromXml(Path.GetDirectoryName(dir), Path.GetFileNameWithoutExtension(dir), all);
					}
				}
				else
				{
					dataValueBase = ValueFromXml(dir, string.Empty, all);
				}
				// A value that failed or had no file is dropped, so every later value moves up one
				// place in the list.
				if (dataValueBase != null)
					valuesAll.Add(dataValueBase);
			}
			return valuesAll;
		}

		/// <summary>
		/// формирование типизированного значени€
		/// </summary>
		/// <param name="directory">каталог с данными</param>
		/// <param name="fileName">имена файла данных</param>
		/// <param name="all">возможна подгрузка информационной группы и вложенных Items</param>
		/// <returns>сформированного значени€</returns>
		internal DataValueExtBase ValueFromXml(string directory, string fileName, bool all)
		{
			try
			{
				DataValueExtBase valueBase = null;			// возвращаемый этот метод результат

                if (fileName == null || fileName == String.Empty)
                {
                    fileName = "Value";
                }

                if (File.Exists(Path.Combine(directory, fileName + ".xml")) == false)
                {
                    return null;
                }

                using (XmlTextReader reader = new XmlTextReader(Path.Combine(directory, fileName + ".xml")))
				{
					reader.WhitespaceHandling = WhitespaceHandling.None;
					reader.XmlResolver = null;

					// WriteStartDocument puts the XML declaration first and whitespace is ignored,
					// so exactly two reads land on the root element.
					reader.Read(); // это не об€зательно, что раньше делали первые две строки
									// но при Indentation тут сто€ли €рлыки

					reader.Read(); // первый блок информации : например - DataValueImageBytes

					string dataValueTypeName = reader.Name;

					// The root element is "DV" plus the enum name written at save. Stripping the
					// prefix must leave an exact EnumDataValueType name, so renaming an enum
					// member makes older files unreadable. An unknown name throws into the catch
					// below.
					dataValueTypeName = dataValueTypeName.Remove(0, "DV".Length);

					EnumDataValueType enumDataValueType = (EnumDataValueType)Enum.Parse(typeof(EnumDataValueType), dataValueTypeName);

					reader.MoveToFirstAttribute();

					string userIdent = reader.GetAttribute("UsrId"); // если нет, то будет присвоено null

					if(userIdent == null)
					{
						userIdent = string.Empty;
					}

					if (enumDataValueType != EnumDataValueType.DataValueNumberUni)
					{
						// A class registered for this user ident wins; otherwise the one
						// registered under an empty ident is used. If neither exists, setting
						// DataValueType below throws into the catch.
						valueBase = TableOfClasses.GetInstance(enumDataValueType, userIdent);
						if (valueBase == null)
						{
							valueBase = TableOfClasses.GetInstance(enumDataValueType, string.Empty);
						}
					}
					else
					{
						// DataValueNumberUni c учетом всех типов гарантированно вернет правильный тип
						string className = reader.GetAttribute("ItemsClassName");

						// ItemsClassName is required, and a missing one throws into the catch.
						// Only "Default" classes take a count from ItemValueCount, which must
						// parse as a short (-32768 to 32767). All others get 0.
						if (className.Contains("Default"))
						{
							string itemValueCount = reader.GetAttribute("ItemValueCount");
							short count = short.Parse(itemValueCount);
							valueBase = UniversalDataV4.ValuesItems.DataValueUni.GetInstanceItemsUni(className, string.Empty, count);
						}
						else
						{
							valueBase = UniversalDataV4.ValuesItems.DataValueUni.GetInstanceItemsUni(className, string.Empty, 0);
						}
					}

					valueBase.DataValueType = enumDataValueType;
					valueBase.UserIdent = userIdent;

					// Parts are read in the order the writer wrote them: the base part, then the
					// default names section, then the type section. The reader is forward-only, so
					// both sides must change together.
					DataValueBaseXml.FromXml(reader, valueBase);

					// обработка полей Info йMainHigh
					if ((valueBase.DataValueType & EnumDataValueType.MainHigh) != 0)
					{
						DataValueInfoHighBase dataValueInfoHighBase = (DataValueInfoHighBase)valueBase;

						// считывание информационных групп из дочерних папок и полей атрибутов группы
						InfoGroup[] infoGroup = FromXmlInfoGroups(directory, true);

                        // Groups are always read with all set to true, so their items load in full
                        // even when this call's all is false. A missing InfoGroups folder gives
                        // null and adds nothing.
                        if (infoGroup != null && infoGroup.Length != 0)
                        {
                            dataValueInfoHighBase.InfoGroups.AddRange(infoGroup);
                        }
						
						// загрузка значений вложенных в папку "Items"
						if (all)
						{
							// Saving always creates the Items folder, even for zero children. If
							// the folder is missing, the listing throws and this whole value comes
							// back null.
							List<DataValueExtBase> values = ValuesFromXml(Path.Combine(directory, "Items"), all);
							dataValueInfoHighBase.ItemsAllBase = values.ToArray();
						}

						if (all)
						{
							UniversalDataV3.Relations.Relation[] relations = UniversalXmlV3.Relation.Relations.FromXml(directory);

                            // Relations are replaced only when the folder yields some.
                            if (relations != null && relations.Length != 0)
                            {
								dataValueInfoHighBase.Relations.All = relations;
                            }
						}
					}
					else
					{
                        // This must use the same ValueNames condition as the writer, or the next
                        // section would be read as default names.
                        if (valueBase.ValueNames != null)
                        {
                            DataValueDefaultXml.FromXml(reader, valueBase);
                        }

                        // Masking with JustTypeGuid drops the flag bits, so the switch sees the
                        // base type. A type not listed reads nothing beyond the base and default
                        // parts.
                        switch (valueBase.DataValueType & EnumDataValueType.JustTypeGuid)
						{
							case EnumDataValueType.DataValueField:
							{
								// запись/чтение информационной группы в тег DVField
								DataValueFieldBase dataValueFieldBase = (DataValueFieldBase)valueBase;

								DataValueFieldXml.FromXml(reader, dataValueFieldBase);

								// запись/чтение значений в тег DataFileField
								DataValueFieldXml.DataFrom(directory, fileName, reader, dataValueFieldBase);
							}
							break;

							case EnumDataValueType.DataValueList:
							{
								DataValueListBase dataValueListBase = (DataValueListBase)valueBase;
								DataValueListXml.FromXml(reader, dataValueListBase);

								DataValueListXml.DataFrom(directory, fileName, reader, dataValueListBase);
							}
							break;

							// Time-stamped lists are kept wholly inside the XML, so no directory
							// or file name is passed.
							case EnumDataValueType.DataValueListITimeBool:
							case EnumDataValueType.DataValueListITimeByte:
							case EnumDataValueType.DataValueListITimeDecimal:
							case EnumDataValueType.DataValueListITimeDouble:
							case EnumDataValueType.DataValueListITimeFloat:
							case EnumDataValueType.DataValueListITimeString:
							{
								DataValueListITimeValuesXml.FromXml(reader, (DataValueItemsAnyValueBase)valueBase);
							}
							break;

							case EnumDataValueType.DataValueMatrix2D:
							{
								// запись/чтение информационной группы в тег DVMatrix2D
								DataValueMatrix2DBase dataValueMatrix2DBase = (DataValueMatrix2DBase)valueBase;

								DataValueMatrixXml.FromXml(reader, dataValueMatrix2DBase);

								// запись/чтение значений в тег DataFileMatrix2D
								DataValueMatrixXml.DataFrom(directory, fileName, reader, dataValueMatrix2DBase);
							}
							break;

							case EnumDataValueType.DataValueImageBytes:
							{
								DataValueImageBytes dataValueImageBytes = (DataValueImageBytes)valueBase;

								DataValueImageBytesXml.FromXml(reader, dataValueImageBytes);

								DataValueImageBytesXml.DataFrom(directory, fileName, reader, dataValueImageBytes);
							}
							break;

							case EnumDataValueType.DataValueBitmapImage:
							{
								DataValueBitmapImage dataValueBitmapImage = (DataValueBitmapImage)valueBase;

								DataValueBitmapImageXml.FromXml(reader, dataValueBitmapImage);

								DataValueBitmapImageXml.DataFrom(directory, fileName, reader, dataValueBitmapImage);
							}
							break;

							case EnumDataValueType.DataValueGraphics:
							{
								DataValueGraphicsBase dataValueGraphicsBase = (DataValueGraphicsBase)valueBase;

								DataValueGraphicsXml.FromXml(reader, dataValueGraphicsBase);
							}
							break;

							case EnumDataValueType.DataValueNumberUni:
							{
								UniversalDataV4.ValuesItems.DataValuesNumberUniXml.FromXml(reader, (UniversalDataV4.ValuesItems.DataValueItemsUniBase)valueBase);
							}
							break;
						}
					}
				}

                // Comments are kept in "<name>.cmt" beside the XML and are read only after the XML
                // reader is closed.
                if (File.Exists(Path.Combine(directory, fileName + ".cmt")) == true)
                {
                    UniversalXmlV3.Comment.Comments.FromXml(directory, fileName, valueBase.Comments);
                }
				
				// за шаг приращени€ в Items считаетс€ любой тип значений
				itemProcessed++;

				// The counter grows once per value, nested items and group items included. With
				// stepItems 10, the delegate fires at 10, 20 and 30. A stepItems of zero or less
				// turns these reports off and avoids a modulo by zero.
				if (stepItems > 0)
				{
					if (itemProcessed % stepItems == 0)
					{
						if (delegateEventProgress != null)
						{
							delegateEventProgress(itemProcessed);
						}
					}
				}
				// This is cleared only after every field has been filled, so nothing set during
				// loading comes after it.
				valueBase.ChangeGlobal = false;
				return valueBase;
			}
			catch (Exception e)
			{
				// Any failure shows the full exception and returns null; this includes a missing
				// factory entry or a missing attribute. For a nested value, the caller drops it
				// and keeps loading the rest.
				MessageBox.Show(e.ToString(), "!!! FromXml - ValueFromXml !!!");
				return null;
			}
		}

		/// <summary>
		/// делегируемое событие прогресса
		/// </summary>
		public event DelegateEventProgress OnEventProgress
		{
			// Handlers are chained, so a handler added twice runs twice per report.
			add { delegateEventProgress = (DelegateEventProgress)Delegate.Combine(delegateEventProgress, value); }
			remove { delegateEventProgress = (DelegateEventProgress)Delegate.Remove(delegateEventProgress, value); }
		}

		/// <summary>
		/// частота срабатывани€ делегата - событи€ удержани€ , шаг прогресса обновлени€
		/// </summary>
		public int StepItems
		{
			get { return stepItems; }
			// The value is read at each report, so a change applies from the next value on.
			set { stepItems = value; }
		}

		/// <summary>
		/// количество вызовов загрузки или созранени€
		/// </summary>
		public int Item
		{
			get
			{
				return itemProcessed;
			}

			set
			{
				itemProcessed = value;
			}
		}

		/// <summary>
		/// требование об аварийной остановке чтени€ данных даже если не вей сбор еще не закончен
		/// </summary>
		public bool StopRequest
		{
			get
			{
				// Another thread may set this. Loops test it only between values, so the value in
				// progress still completes. Every Save, Update and Load clears it on entry, which
				// discards any earlier request.
				lock (stopRequestLock)
				{
					return stopRequest;
				}
			}

			set
			{
				lock (stopRequestLock)
				{
					stopRequest = value;
				}
			}
		}

		/// <summary>
		/// флаг сохран€ть значени€ в Xml или Bin
		/// </summary>
		public Constants.EnumStoreValuesType StoreValuesType
		{
			get
			{
				return storeValuesType;
			}

			set
			{
				storeValuesType = value;
			}
		}

		/// <summary>
		/// —охранение значений в структуру папок
		/// </summary>
		/// <param name="directory">имена директории</param>
		/// <param name="dataValueBase">данные</param>
		public void Save(string directory, DataValueExtBase dataValueBase)
        {
            storeType = EnumStoreType.Store;
			itemProcessed = 0;
			stopRequest = false;

			// ushort.MaxValue means unnumbered, so the value is written as directory\Value.xml.
			ValueToXml(directory, ushort.MaxValue, dataValueBase, false);

            if (delegateEventProgress != null)
            {
                // Int32.MaxValue after the work marks completion, set apart from the periodic
                // counts.
                delegateEventProgress(Int32.MaxValue);
            }
        }

        /// <summary>
        /// —охранение значений в структуру папок
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="dataValueBase">данные</param>
        /// <param name="number">номер значени€ ( >= 0)</param>
        public void Save(string directory, DataValueExtBase dataValueBase, ushort number)
        {
            storeType = EnumStoreType.Store;
			itemProcessed = 0;
			stopRequest = false;

            ValueToXml(directory, number, dataValueBase, false);

            if (delegateEventProgress != null)
            {
                delegateEventProgress(Int32.MaxValue);
            }
        }

        /// <summary>
        ///  —охранение значений в структуру папок
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="dataValueBases">массив данных</param>
        public void Save(string directory, DataValueExtBase[] dataValueBases)
        {
            storeType = EnumStoreType.Store;
			itemProcessed = 0;
			stopRequest = false;

            ValuesToXml(directory, string.Empty, dataValueBases);

            if (delegateEventProgress != null)
            {
                delegateEventProgress(Int32.MaxValue);
            }
        }

        /// <summary>
        /// обновление указанного файла значени€
        /// </summary>
        /// <param name="directory">путь к файлу</param>
        /// <param name="fileName">им€ файла</param>
        /// <param name="dataValueBase">данные</param>
        public void Update(string directory, string fileName, DataValueExtBase dataValueBase)
        {
			// Update rewrites only what ChangeData or ChangeComments mark, but it still walks
			// every nested value.
			storeType = EnumStoreType.Update;
			itemProcessed = 0;
			stopRequest = false;

			ValueToXml(directory, fileName, dataValueBase, false);

            if (delegateEventProgress != null)
            {
                delegateEventProgress(Int32.MaxValue);
            }
        }

        /// <summary>
        /// обновление стандартного файла значени€
        /// </summary>
        /// <param name="directory">путь к файлу</param>
        /// <param name="dataValueBase">данные</param>
		public void Update(string directory, DataValueExtBase dataValueBase)
		{
			storeType = EnumStoreType.Update;
			itemProcessed = 0;
			stopRequest = false;

			ValueToXml(directory, ushort.MaxValue, dataValueBase, false);

			if (delegateEventProgress != null)
			{
				delegateEventProgress(Int32.MaxValue);
			}
		}

		/// <summary>
		/// обновление массива файлов значений в одном директории
		/// </summary>
		/// <param name="directory">путь к файлу</param>
		/// <param name="dataValueBases">массив данных</param>
		public void Update(string directory, DataValueExtBase[] dataValueBases)
        {
            storeType = EnumStoreType.Update;
			itemProcessed = 0;
			stopRequest = false;

			ValuesToXml(directory, string.Empty, dataValueBases);

            if (delegateEventProgress != null)
            {
                delegateEventProgress(Int32.MaxValue);
            }
        }

        /// <summary>
        /// загрузка указанного типизированного значени€
        /// </summary>
        /// <param name="directory">им€ директори€</param>
        /// <param name="all">экстренна€ подгрузка</param>
        /// <returns>сформированное значение</returns>
        public  DataValueExtBase Load(string directory, bool all)
        {
			itemProcessed = 0;
			stopRequest = false;

			// A null name reads directory\Value.xml.
			return ValueFromXml(directory, null, all);
        }

        /// <summary>
        /// загрузка указанного файла значени€
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="fileName">им€ файла</param>
        /// <param name="all">экстренна€ подгрузка</param> 
        /// <returns>сформированное значение</returns>
        public  DataValueExtBase Load(string directory, string fileName, bool all)
        {
			itemProcessed = 0;
			stopRequest = false;

			return ValueFromXml(directory, fileName, all);
        }

        /// <summary>
        /// загрузка значения из пронумерованной дочерней папки
        /// </summary>
        /// <param name="directory">имя директории</param>
        /// <param name="number">номер значения</param>
        /// <param name="all">экстренная подгрузка</param>
        /// <returns>сформированное значение</returns>
		public  DataValueExtBase Load(string directory, ushort number, bool all)
        {
			itemProcessed = 0;
			stopRequest = false;

			// Only a MainHigh value saved with this number has such a folder; for example, 12
			// gives V0000012\Value.xml. A plain numbered value lives in the parent as V0000012.xml
			// and is reached through the fileName overload.
			directory = Path.Combine(directory, String.Format("V{0:D7}", number));

            return ValueFromXml(directory, null, all);
        }

        /// <summary>
        /// загрузка файлов значений в древовидную структуру
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="all">экстренна€ подгрузка</param> 
        /// <returns>список сформированных значений - дерево значений</returns>
        public List<DataValueExtBase> LoadMany(string directory, bool all)
        {
			itemProcessed = 0;
			stopRequest = false;

			return ValuesFromXml(directory, all);
        }

        /// <summary>
        ///  ити по директори€м , и подсчет количества файлов с расширением ". xlm"
        /// </summary>
        /// <param name="path">директори€ с файлами значений типов</param>
        /// <returns>количество файлов значений</returns>
        public  int Items(string path)
        {
            int items = 0;                                              // количество файлов значений в каталоге
            // Counts every .xml file in the tree, so it equals the number of values only while no
            // other .xml files are kept there.
            items = Directory.GetFiles(path, "*.xml").Length;           //  ол-во файлов с расширением "*.xml" в папке

            string[] childs = Directory.GetDirectories(path);

            foreach (string child in childs)
            {
                items += Items(child);
            }
            return items;
        }

        /// <summary>
        /// метод формировани€ имени дочерней директории
        /// </summary>
        /// <param name="dir">текущее им€ директории</param>
        /// <param name="number">номер дочернего элемента</param>
        /// <returns>строки имени дочерней директории</returns>
        public  string GetChildDirectory(string dir, uint number)
        {
            // For example, dir D and number 5 give D\Items\V0000005. That is the folder form used
            // by a MainHigh child; a plain child is the file V0000005.xml inside Items instead.
            string s = Path.Combine(dir, "Items");

			s = Path.Combine(s, String.Format("V{0:D7}", number));

            return s;
        }

        /// <summary>
        ///  —охранение значений в структуру папок
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="subDir">им€ дочерней директории</param>
        /// <param name="dataValueExtBases">массив данных</param>
        public void ValuesToXml(string directory, string subDir, DataValueExtBase[] dataValueExtBases)
        {
            // An empty subDir writes straight into directory; otherwise the subfolder is created
            // when missing.
            if(subDir != string.Empty)
            {
                directory = Path.Combine(directory, subDir);

                if (Directory.Exists(directory) == false)
                {
                    Directory.CreateDirectory(directory);
                }
            }

            // The array index becomes the saved number, so order survives a reload. Nothing here
            // deletes V-entries left by an earlier, longer array.
            for (ushort i = 0; i < dataValueExtBases.Length; i++)
            {
				if (stopRequest)
                    return;
				
				ValueToXml(directory, i, dataValueExtBases[i], false);
            }
        }

        /// <summary>
        /// “ипизированное сохранение текущего значени€
        /// </summary>
        /// <param name="directory">текущий каталог записи файлов значений</param>                           
        /// <param name="item">атрибут нумерации значени€ : item не записывать</param>
        /// <param name="dataValueBase">данные</param>              
        /// <param name="onlyThis">если Items = null, то ничего не делать по ним</param>
        /// <returns>им€ директории</returns> 
        public string ValueToXml(string directory, ushort item, DataValueExtBase dataValueBase, bool onlyThis)
        {
            string fileName = "Value";

            // A numbered MainHigh value gets its own folder, because it also owns Items,
            // InfoGroups and relations. For example, item 7 gives D\V0000007\Value.xml. Any other
            // numbered value becomes the file D\V0000007.xml. ushort.MaxValue means unnumbered and
            // writes D\Value.xml.
            if (item != ushort.MaxValue)
            {
                if ((dataValueBase.DataValueType & EnumDataValueType.MainHigh) != 0)
                {
                    // это значение содержит Items
                    directory = Path.Combine(directory, String.Format("V{0:D7}", item));

                    Directory.CreateDirectory(directory);
                }
                else
                {
                    fileName = String.Format("V{0:D7}", item);
                }
            }
            return ValueToXml(directory, fileName, dataValueBase, onlyThis);
        }

        /// <summary>
        ///  формирование файлов и папок на физическом носителе
        ///  дл€ сохранени€ данных типизированого значени€
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="valueName">им€ вновь создаваемой директории</param>
        /// <param name="dataValueBase">данные</param>
        /// <param name="onlyThis"> флаг сохранени€ только Items</param>
        /// <returns>им€ директории</returns>
        public string ValueToXml(string directory, string valueName, DataValueExtBase dataValueBase, bool onlyThis)
        {
			// головна€ подпрограмма записи 
			XmlTextWriter writer = null;
            if (string.IsNullOrEmpty(valueName))
            {
                valueName = "Value";
            }
			string fileName = Path.Combine(directory, valueName + ".xml");

			// On Update, a value with ChangeData false gets no writer, so its XML and data files
			// stay as they are. Its children and comments are still handled below.
			if (storeType == EnumStoreType.Store || (storeType == EnumStoreType.Update && dataValueBase.ChangeData))
            {
				// A null encoding writes UTF-8 and omits the encoding attribute from the
				// declaration. An existing file is overwritten.
				writer =  new XmlTextWriter(fileName, null);
            }

			if (writer!=null)
			{
				writer.Formatting = Formatting.Indented;

				// запись в документ DataValue(BaseName)
				writer.WriteStartDocument();

				writer.WriteStartElement("DV" + dataValueBase.DataValueType.ToString());

				// A blank or whitespace-only ident is not written, and it reads back as an empty
				// string.
				if (!string.IsNullOrWhiteSpace(dataValueBase.UserIdent))
				{
					writer.WriteAttributeString("UsrId", dataValueBase.UserIdent);
				}

				DataValueBaseXml.ToXml(writer, dataValueBase);
			}
			// For MainHigh values the XML holds only the base part. Groups, relations and children
			// go to folders beside it, and ValuesToXml creates Items even when there are no
			// children.
			if ((dataValueBase.DataValueType & EnumDataValueType.MainHigh) != 0 )
			{
				// обработка полей Info йMainHigh
				DataValueInfoHighBase dataValueInfoHighBase = (DataValueInfoHighBase)dataValueBase;

				// сохранение информации всех групп
				// информации - это только информационные группы , без Items
				if (dataValueInfoHighBase.IsInfoGroups == true)
				{
					ToXmlInfoGroups(directory, dataValueInfoHighBase.InfoGroups);
				}

				// сохранение записей связей этого ¬аимного значени€ с другими ¬аимными значени€ми
				if (dataValueInfoHighBase.IsRelations == true)
				{
					UniversalXmlV3.Relation.Relations.ToXml(directory, dataValueInfoHighBase.Relations);
				}

				// сохранение значений всех вложенных элементов
				ValuesToXml(directory, "Items",
							dataValueInfoHighBase.ItemsAllBase.ToArray());
			}
			else
			{
				if (writer != null)
				{
					if (dataValueBase.ValueNames != null)
					{
						DataValueDefaultXml.ToXml(writer, dataValueBase);
					}


					switch (dataValueBase.DataValueType & EnumDataValueType.JustTypeGuid)
						{
						case EnumDataValueType.DataValueField:
							{
								// запись/чтение информационной группы в тег DVField
								DataValueFieldXml.ToXml(writer, (DataValueFieldBase)dataValueBase);

								// запись/чтение значений в тег DataFileField
								DataValueFieldXml.DataTo(directory, valueName, writer, (DataValueFieldBase)dataValueBase, storeValuesType);
							}
							break;

							case EnumDataValueType.DataValueList:
							{
								DataValueListXml.ToXml(writer, (DataValueListBase)dataValueBase);

								DataValueListXml.DataTo(directory, valueName, writer, (DataValueListBase)dataValueBase, storeValuesType);
							}
							break;

							case EnumDataValueType.DataValueListITimeBool:
							case EnumDataValueType.DataValueListITimeByte:
							case EnumDataValueType.DataValueListITimeDecimal:
							case EnumDataValueType.DataValueListITimeDouble:
							case EnumDataValueType.DataValueListITimeFloat:
							case EnumDataValueType.DataValueListITimeString:
							{
								// значение с таймштампом записываетс€ только в хмл файл
								DataValueListITimeValuesXml.ToXml(writer, (DataValueItemsAnyValueBase)dataValueBase);
							}
							break;

							case EnumDataValueType.DataValueMatrix2D:
							{
								// запись/чтение информационной группы в тег DVMatrix2D
								DataValueMatrixXml.ToXml(writer, (DataValueMatrix2DBase)dataValueBase);

								// запись/чтение значений в тег DataFileMatrix2D
								DataValueMatrixXml.DataTo(directory, valueName, writer, (DataValueMatrix2DBase)dataValueBase, storeValuesType);
							}
							break;

							case EnumDataValueType.DataValueImageBytes:
							{
								DataValueImageBytes dataValueImageBytes = (DataValueImageBytes)dataValueBase;

								DataValueImageBytesXml.ToXml(writer, dataValueImageBytes);

								DataValueImageBytesXml.DataTo(directory, valueName, writer, dataValueImageBytes, storeValuesType);
							}
							break;

							case EnumDataValueType.DataValueBitmapImage:
							{
								DataValueBitmapImage dataValueBitmapImage = (DataValueBitmapImage)dataValueBase;

								DataValueBitmapImageXml.ToXml(writer, dataValueBitmapImage);

								DataValueBitmapImageXml.DataTo(directory, valueName, writer, dataValueBitmapImage, storeValuesType);
							}
							break;

							case EnumDataValueType.DataValueGraphics:
							{
                                DataValueGraphicsBase dataValueGraphicsBase = (DataValueGraphicsBase)dataValueBase; 

								DataValueGraphicsXml.ToXml(writer, dataValueGraphicsBase);
							}
							break;

							case EnumDataValueType.DataValueNumberUni:
							{
								UniversalDataV4.ValuesItems.DataValuesNumberUniXml.ToXml(writer, (UniversalDataV4.ValuesItems.DataValueItemsUniBase)dataValueBase);
							}
							break;
						}
					}
			}

			if (writer != null)
			{
				writer.WriteEndElement();
				writer.WriteEndDocument();
				writer.Close();
			}

			// Store always handles comments, while Update does so only when ChangeComments is set.
			// Only Update removes a leftover .cmt when the value has no comments.
			if (storeType == EnumStoreType.Store || (storeType == EnumStoreType.Update && dataValueBase.ChangeComments))
			{
				if(dataValueBase.IsComments)
				{
					UniversalXmlV3.Comment.Comments.ToXml(directory, valueName, dataValueBase.Comments);
				}
				else
				{
					if (storeType == EnumStoreType.Update)
					{
						string fileNameComment = Path.Combine(directory, valueName + ".cmt");

						if (File.Exists(fileNameComment))
						{
							File.Delete(fileNameComment);
						}
					}
					
				}
			}
            // за шаг приращени€ в Items считаетс€ любой тип значений
            
            dataValueBase.ChangeGlobal = false;   

			// A value is counted even when Update wrote nothing for it.
			itemProcessed++;

			if (stepItems > 0)
			{
				if (itemProcessed % stepItems == 0)
				{
					if (delegateEventProgress != null)
					{
						delegateEventProgress(itemProcessed);
					}
				}
			}

			// Returns the full path of the .xml file, for example D\Value.xml, whether or not it
			// was written this time.
			return fileName; // возвращает им€ сохран€емого значени€
                                                                                                            
        } // ValueToXml

        /// <summary>
        /// метод записи функциональных групп
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="infoGroups">данные</param>
        public  void ToXmlInfoGroups(string directory, InfoGroups infoGroups)
        {
            // No groups means no InfoGroups folder, which loading turns into null.
            if (infoGroups.CountTotal == 0)
                return;

            // создать директорию дл€ групп
            string dirs = Path.Combine(directory, "InfoGroups");

            if (Directory.Exists(dirs) == false)
            {
                Directory.CreateDirectory(dirs);
            }

            // сохран€ть типизированные значени€ в подпапки
            foreach (InfoGroup currentInfoGroup in infoGroups.GetAll())
            {
                // Each group goes to InfoGroups\<group name>, so two groups with the same name
                // share one folder and overwrite each other's numbered files.
                ValuesToXml(dirs, currentInfoGroup.Name, currentInfoGroup.ItemsAllBase);
            }
        }
        
        /// <summary>
        /// метод загрузки - чтени€ функциональных групп
        /// </summary>
        /// <param name="directory">им€ директории</param>
        /// <param name="all">экстренна€ подгрузка</param>
        /// <returns>сформированный список информационных групп</returns>
        public InfoGroup[] FromXmlInfoGroups(string directory, bool all)
        {
            // Returns null, not an empty array, when the folder is absent, so callers check both.
            if (!Directory.Exists(Path.Combine(directory, "InfoGroups")))
                return null;

            List<InfoGroup> infoGroupsList = new List<InfoGroup>();
            // The folders are not sorted, so groups come back in file-system enumeration order.
            string[] dirs = Directory.GetDirectories(Path.Combine(directory, "InfoGroups"));


            // загрузка элементов всех групп 
            foreach (string currentDir in dirs)
            {
                // дл€ текущего каталога создать ифнормац.группу
                InfoGroup iG = new InfoGroup(Path.GetFileNameWithoutExtension(currentDir));

                // включить значени€ всех Items,загруженных в текущем каталоге
                iG.Items.AddRange(ValuesFromXml(currentDir, all).ToArray());

                // The group name is the folder name without its last extension, so a group named
                // "A.B" comes back as "A".
                infoGroupsList.Add(iG);
            }
            return infoGroupsList.ToArray();
        }


    }
}
