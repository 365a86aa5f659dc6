using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace LocalModels
{
	/// <summary>
	/// A data table of T rows, read on first use from Resources/Data/&lt;T's name&gt;.txt: tab-separated,
	/// the first row the field names.
	/// </summary>
	public class LocalModel<T> : BeanBuilder where T : LocalBean, new()
	{
		private List<T> m_elements;

		/// <summary>
		/// A new empty row.
		/// </summary>
		public LocalBean createBean()
		{
			return new T();
		}

		/// <summary>
		/// The table's path under Resources.
		/// </summary>
		public string GetFilename()
		{
			return "Data/" + typeof(T).Name;
		}

		/// <summary>
		/// The row of that id, or null.
		/// </summary>
		public T GetElementById(int id)
		{
			return Elements.Find(element => element.ID == id);
		}

		/// <summary>
		/// Every row, in the file's order.
		/// </summary>
		public List<T> GetAllElements()
		{
			return new List<T>(Elements);
		}

		private List<T> Elements
		{
			get
			{
				if (m_elements == null)
				{
					m_elements = Load();
				}
				return m_elements;
			}
		}

		private List<T> Load()
		{
			List<T> elements = new List<T>();
			TextAsset asset = ResourcesManager.Load<TextAsset>(GetFilename());
			if (asset == null)
			{
				Debug.LogError("Missing data table " + GetFilename());
				return elements;
			}
			string[] names = null;
			foreach (string line in asset.text.Split('\n'))
			{
				if (line.Trim().Length == 0)
				{
					continue;
				}
				string[] cells = line.TrimEnd('\r').Split('\t');
				if (names == null)
				{
					names = cells;
					continue;
				}
				T element = (T)createBean();
				for (int i = 0; i < names.Length && i < cells.Length; i++)
				{
					FieldInfo field = typeof(T).GetField(names[i].Trim());
					// An empty number cell keeps the field's default.
					if (field != null && (cells[i].Length > 0 || field.FieldType == typeof(string)))
					{
						field.SetValue(element, Convert.ChangeType(cells[i], field.FieldType, CultureInfo.InvariantCulture));
					}
				}
				elements.Add(element);
			}
			return elements;
		}
	}
}
