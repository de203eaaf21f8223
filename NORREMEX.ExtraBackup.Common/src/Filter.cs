/*
 * Describes one include or exclude rule for a backup selection and builds a translated, readable
 * summary of it. Each rule kind (file mask, folder name, date/time, attributes, size) has its own
 * group of public fields. filter_type decides which group the Filter_Name getter reads; the other
 * groups are kept but ignored. The static converters turn stored text back into the nested enums
 * and fall back to a fixed member when parsing fails. Clone copies every public field by
 * reflection, so a newly added public field is copied without changing Clone.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;

namespace NORREMEX.ExtraBackup.Common
{
	[Serializable()]
	public class Filter : ICloneable
	{
		#region Types

		public enum filter_Type
		{
			file,
			folder,
			dateTime,
			attributes,
			size
		}
		public enum datetime_Variant
		{
			Modified,
			Created,
			Last_Accessed
		}
		public enum datetime_Type
		{
			months,
			days,
			hours,
			minutes,
			date_beetwin,
			time_beetwin
		}
		public enum size_Variant
		{
			Low,
			Medium,
			Heigh
		}
		public enum size_Type
		{
			Bytes,
			KBytes,
			MBytes
		}

		/// <summary>
		/// Each converter below calls value.ToString() and parses the text with Enum.Parse,
		/// ignoring case. So "FOLDER" gives folder, and numeric text such as "2" gives dateTime. A
		/// null value or an unknown name throws inside the try, and the catch returns file.
		/// </summary>
		public static filter_Type filter_Type_Converter(object value)
		{
		    try
            {
                return (filter_Type)Enum.Parse(typeof(filter_Type), value.ToString(), true);
            }
            catch
            {
			    return filter_Type.file;
            }
		}
		
		/// <summary>
		/// On failure this falls back to Created, not Modified, which is the field default of
		/// datetime_variant, so an unparsable value does not restore a new Filter's setting.
		/// </summary>
		public static datetime_Variant datetime_variant_Converter(object value)
		{
            try
            {
                return (datetime_Variant)Enum.Parse(typeof(datetime_Variant), value.ToString(), true);
            }
            catch
            {
			    return datetime_Variant.Created;
            }
		}
		
		/// <summary>
		/// Fallback is date_beetwin, while a new Filter starts with months.
		/// </summary>
		public static datetime_Type datetime_type_Converter(object value)
		{
            try
            {
                return (datetime_Type)Enum.Parse(typeof(datetime_Type), value.ToString(), true);
            }
            catch
            {
			    return datetime_Type.date_beetwin;
            }
		}

		/// <summary>
		/// Fallback is Heigh, while a new Filter starts with Low.
		/// </summary>
		public static size_Variant size_variant_Converter(object value)
		{
            try
            {
                return (size_Variant)Enum.Parse(typeof(size_Variant), value.ToString(), true);
            }
            catch
            {
                return size_Variant.Heigh;
            }
		}

		/// <summary>
		/// Fallback is MBytes, while a new Filter starts with Bytes.
		/// </summary>
		public static size_Type size_type_Converter(object value)
		{
            try
            {
                return (size_Type)Enum.Parse(typeof(size_Type), value.ToString(), true);
            }
            catch
            {
                return size_Type.MBytes;
            }
		}

		#endregion

		#region Public fields

		/// <summary>
		/// true makes the rule include matching items and false excludes them; the getter uses this
		/// flag only to choose the leading Include or Exclude word.
		/// </summary>
		public bool filter_include = true;
		/// <summary>
		/// Backing text for Filter_Name; any value assigned here is replaced the next time the
		/// property getter runs.
		/// </summary>
		public string filter_Name = "untitled";
		public bool filter_enabled = true;
		public filter_Type filter_type = filter_Type.file;

		/// <summary>
		/// With mask matching on, file_masked_text is shown as a wildcard pattern; with it off, it
		/// is shown as a plain file name.
		/// </summary>
		public bool file_nameMathing = true;
		public string file_masked_text = "*.*";

		/// <summary>
		/// When folder_empty is set, the rule describes empty folders and folder_text is not shown.
		/// </summary>
		public bool folder_empty = false;
		public string folder_text = "";

		public datetime_Variant	datetime_variant	= datetime_Variant.Modified;
		/// <summary>
		/// Count of months, days, hours or minutes, read only for the four relative datetime_type
		/// values.
		/// </summary>
		public int				datetime_count_unit	= 1;
		public datetime_Type	datetime_type		= datetime_Type.months;

		/// <summary>
		/// The MinValue and MaxValue defaults leave both ranges open until set. Dates and times
		/// have separate pairs, read by date_beetwin and time_beetwin respectively.
		/// </summary>
		public DateTime	datetime_dateStart	= DateTime.MinValue;
		public DateTime	datetime_dateEnd	= DateTime.MaxValue;
		public DateTime	datetime_timeStart	= DateTime.MinValue;
		public DateTime	datetime_timeEned	= DateTime.MaxValue;

		/// <summary>
		/// attributes_attr is not read by the description; the six flags below are.
		/// </summary>
		public FileAttributes attributes_attr = 0;
		public bool attributes_ReaadOnly = false;
		public bool attributes_Archive = false;
		public bool attributes_Hidden = false;
		public bool attributes_System = false;
		public bool attributes_Compressed = false;
		public bool attributes_Encripted = false;

		public size_Variant size_variant   = size_Variant.Low;
		/// <summary>
		/// Raw number in the unit chosen by size_type; the getter shows it as is, without
		/// converting it to bytes.
		/// </summary>
		public long	        size_size	   = 0;
		public size_Type    size_type	   = size_Type.Bytes;

		#endregion

		#region Public property

		public System.String Filter_Name
		{
			set 
			{
				filter_Name = value;
				return;
			}
			get
			{
				// The text starts with the translated Include or Exclude word and a space, then
				// gets a phrase for the active filter_type. The result is stored back into
				// filter_Name, so a name set through the setter survives only until the next read.
				string str = String.Format("{0} ", filter_include ? Translator.Constant.addFilter_Include : Translator.Constant.addFilter_Exclude);
				switch (filter_type)
				{
					case filter_Type.file:
						if(file_nameMathing)
						{
							// A blank mask and "*.*" are both shown as "*.*"; any other mask, for
							// example "*.doc", is passed to the wildcard template unchanged.
							if(file_masked_text!="*.*" && file_masked_text.Trim()!="")
							{
								str += String.Format(Translator.Constant.addFilter_FilesWildcard, file_masked_text);
							}
							else
							{
								str += String.Format(Translator.Constant.addFilter_FilesWildcard, "*.*");
							}
						}
						else
						{
							str += String.Format(Translator.Constant.addFilter_FileN, file_masked_text);
						}
						break;
					case filter_Type.folder:
						if(!folder_empty)
						{
							str += String.Format(Translator.Constant.addFilter_NameContains, folder_text);
						}
						else
						{
							str += Translator.Constant.addFilter_NameEmpty;
						}
						break;
					case filter_Type.dateTime:
						// This prefix names which timestamp the rule looks at; the unit or range
						// phrase follows it.
						switch (datetime_variant) 
						{ 
							case datetime_Variant.Created:
								str += Translator.Constant.addFilter_ifCreated + " ";
								break;
							case datetime_Variant.Last_Accessed:
								str += Translator.Constant.addFilter_ifAccessed + " ";
								break;
							case datetime_Variant.Modified:
								str += Translator.Constant.addFilter_ifModified + " ";
								break;
						}
						
						switch (datetime_type) 
						{
							case datetime_Type.months:
								str += String.Format(Translator.Constant.addFilter_inMonth, datetime_count_unit);
								break;
							case datetime_Type.days:
								str += String.Format(Translator.Constant.addFilter_inDays, datetime_count_unit);
								break;
							case datetime_Type.hours:
								str += String.Format(Translator.Constant.addFilter_inHours, datetime_count_unit);
								break;
							case datetime_Type.minutes:
								str += String.Format(Translator.Constant.addFilter_inMin, datetime_count_unit);
								break;
							case datetime_Type.date_beetwin:
								// Both bounds are passed as DateTime arguments, so the
								// placeholders in the translated template decide how they are
								// formatted.
								str += String.Format(Translator.Constant.addFilter_Between, datetime_dateStart, datetime_dateEnd);
								break;
							case datetime_Type.time_beetwin:
								str += String.Format(Translator.Constant.addFilter_Between, datetime_timeStart, datetime_timeEned);
								break;
						}
						break;
					case filter_Type.attributes:
						// If no flag is set, the no-attributes phrase is used instead of an empty
						// list.
						if(attributes_ReaadOnly || attributes_Archive || attributes_Hidden || attributes_System || attributes_Compressed || attributes_Encripted)
						{
							// Flags are appended in fixed order: ReadOnly, Archive, Hidden,
							// System, Compressed, Encrypted. While the list is empty, the first
							// set flag is assigned without a separator; later ones get a space,
							// the translated "or" and a space. With ReadOnly and Hidden set, the
							// result is ReadOnly, " or ", Hidden.
							string attr_list = "";
							if(attr_list == "")
							{
								if(attributes_ReaadOnly) attr_list=Translator.Constant.addFilter_ReadOnly;
							}
							else
							{
								if(attributes_ReaadOnly) attr_list+=" " + Translator.Constant.addFilter_or + " " + Translator.Constant.addFilter_ReadOnly;
							}
                            if(attr_list == "")
                            {
                                if(attributes_Archive) attr_list=Translator.Constant.addFilter_Archive;
                            }
                            else
                            {
                                if(attributes_Archive) attr_list+=" " + Translator.Constant.addFilter_or + " " + Translator.Constant.addFilter_Archive;
                            }
                            if(attr_list == "")
                            {
                                if(attributes_Hidden) attr_list=Translator.Constant.addFilter_Hidden;
                            }
                            else
                            {
                                if(attributes_Hidden) attr_list+=" " + Translator.Constant.addFilter_or + " " + Translator.Constant.addFilter_Hidden;
                            }
                            if(attr_list == "")
                            {
                                if(attributes_System) attr_list=Translator.Constant.addFilter_System;
                            }
                            else
                            {
                                if(attributes_System) attr_list+=" " + Translator.Constant.addFilter_or + " " + Translator.Constant.addFilter_System;
                            }
                            if(attr_list == "")
                            {
                                if(attributes_Compressed) attr_list=Translator.Constant.addFilter_Compressed;
                            }
                            else
                            {
                                if(attributes_Compressed) attr_list+=" " + Translator.Constant.addFilter_or + " " + Translator.Constant.addFilter_Compressed;
                            }
                            if(attr_list == "")
                            {
                                if(attributes_Encripted) attr_list=Translator.Constant.addFilter_Encrypted;
                            }
                            else
                            {
                                if(attributes_Encripted) attr_list+=" " + Translator.Constant.addFilter_or + " " + Translator.Constant.addFilter_Encrypted;
                            }
                            str += String.Format(Translator.Constant.addFilter_attrSet, attr_list);
						}
						else
						{
							str += Translator.Constant.addFilter_attrNoSet;
						}
						break;
					case filter_Type.size:
						// Low selects the minimum template, Medium the equal template and Heigh
						// the maximum template, each preceded by a space.
						switch (size_variant)
						{
							case size_Variant.Low:
								str += " " + String.Format(Translator.Constant.addFilter_FSizeMin, size_size);
								break;
							case size_Variant.Medium:
                                str += " " + String.Format(Translator.Constant.addFilter_FSizeEq, size_size);
								break;
							case size_Variant.Heigh:
                                str += " " + String.Format(Translator.Constant.addFilter_FSizeMax, size_size);
								break;
						}

						// The unit word and a closing period follow. For example, size_size 10
						// with KBytes gives the chosen phrase for 10, a space, the KB word and
						// ".".
						switch (size_type)
						{
							case size_Type.Bytes:
								str += " " + Translator.Constant.addFilter_SizeB + ".";
								break;
							case size_Type.KBytes:
								str += " " + Translator.Constant.addFilter_SizeKB + ".";
								break;
							case size_Type.MBytes:
								str += " " + Translator.Constant.addFilter_SizeMB + ".";
								break;
						}
						break;
				}
				filter_Name = str;
				return filter_Name;
			}

		}
	
		#endregion

		public object Clone()
		{
			// Creates a new instance of the runtime type through its parameterless constructor.
			// Its public fields are paired with this object's by position; both arrays come from
			// the same type, so one index names the same field on both sides.
			object newClass = Activator.CreateInstance(this.GetType());

			FieldInfo[] newClassField = newClass.GetType().GetFields();
			int newClassFieldIndex = 0;
	
			FieldInfo[] fields = this.GetType().GetFields();
	
			foreach (FieldInfo field in fields)
			{
				//Iclonable...
				if (field.FieldType.GetInterface("ICloneable", true) != null)
				{
					// ICloneable values are copied through Clone; string is ICloneable and its
					// Clone returns the same instance, so strings end up shared. Other values are
					// assigned directly, which copies value-type fields such as enums, DateTime
					// and long.
					ICloneable clonableField = (ICloneable)field.GetValue(this);
					newClassField[newClassFieldIndex].SetValue(newClass, clonableField.Clone());
				}
				else
				{
					newClassField[newClassFieldIndex].SetValue(newClass, field.GetValue(this));
				}
				
				// Collections get a second pass after the field is set. Strings are IEnumerable
				// but neither IList nor IDictionary, so these branches matter only for fields of
				// list or dictionary type.
				if (field.FieldType.GetInterface("IEnumerable", true) != null)
				{
					IEnumerable originalSet = (IEnumerable)field.GetValue(this);
					Type interfaceiList = newClassField[newClassFieldIndex].FieldType.GetInterface("IList", true);
					Type interfaceiDictionary = newClassField[newClassFieldIndex].FieldType.GetInterface("IDictionary", true);

					int I = 0;
					if (interfaceiList != null)
					{
						IList clonedList = (IList)newClassField[newClassFieldIndex].GetValue(newClass);
						foreach (object item in originalSet)
						{
							if (item.GetType().GetInterface("ICloneable", true) != null)
							{
								ICloneable clonableItem = (ICloneable)item;
								clonedList[I] = clonableItem.Clone();
							}
							//else: The item cannot be cloned. We can't know for sure if a copy of the item in the clone is wanted of not. So we leave it.
							I++;
						}
					}
					else if (interfaceiDictionary != null)
					{
						IDictionary clonedDictionary = (IDictionary)newClassField[newClassFieldIndex].GetValue(newClass);
						I = 0;
						foreach (DictionaryEntry item in originalSet)
						{
							if (item.Value.GetType().GetInterface("ICloneable", true) != null)
							{
								ICloneable clonableItem = (ICloneable)item.Value;
								clonedDictionary[item.Key] = clonableItem.Clone();
							}
							//else: The item cannot be cloned. We can't know for sure if a copy of the item in the clone is wanted or not. So we leave it.
							I++;
						}
					}
				}
				
				newClassFieldIndex++;			
			}

			// Returned as object, as ICloneable requires, so callers cast back to Filter.
			return newClass;
		}
	}
}
