/*
 * Holds one data source's descriptive fields, its parameter and attribute lists and an optional
 * SQL object, and tracks an edit state that SaveInfo writes to XML. Each scalar setter ignores an
 * unchanged value and otherwise requests STATE_MODIFY through the State property, whose transition
 * rules decide what is kept. InitFinished stores a state directly, so loading and Copy call it
 * once fields are filled. Attributes and parameters get a running Index when created, are added
 * through methods that raise added events, and are counted while skipping entries at or past the
 * delete state.
 */
using System;
using System.Xml;
using System.Collections;
using DataModelFrame;
namespace DataModel
{
	public class DataSource:IDataSource
	{
		public const int STATE_FINISH = 0;
		public const int STATE_CREATE = 1;
		public const int STATE_MODIFY = 2;
		public const int STATE_DELETE = 3;
		public const int STATE_CREATE_DELETE = 4;
		/// <summary>
		/// STATE_IGNORE has the same value 4 as STATE_CREATE_DELETE, so SaveInfo returns null for a
		/// source that was created and then deleted.
		/// </summary>
		public const int STATE_IGNORE = 4;

		string id;
		string name;
		string format;
		const string DEFAULTCAPTION = "";
		string caption=DEFAULTCAPTION;
		string comments;
		string sort;
		string dateCreated;
		string creator;
		int databaseId;
		string resourceId;
		int datasourceType;
		int accessId;
		/// <summary>
		/// A new source starts in STATE_CREATE, so the modify requests from the setters below leave
		/// it in CREATE until InitFinished stores another state.
		/// </summary>
		int state=STATE_CREATE;
		ArrayList parameters=new ArrayList();
		ArrayList attributes=new ArrayList();
		DataSourceSQL sql;
		public string Id
		{
			get{return id;}
			set{id=value;}
		}
		public string Name
		{
			get{return name;}
			// Same pattern in every setter below: assigning an equal value returns early, so
			// re-assigning a value never marks the source modified.
			set{
				if(name == value)
					return;
				name = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public string Format
		{
			get{return format;}
			set{
				if(format == value)
					return;
				format = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public string Caption
		{
			get{return caption;}
			set{
				if(caption == value)
					return;
				caption = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public string Comments
		{
			get{return comments;}
			set{
				if(comments == value)
					return;
				comments = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public string Sort
		{
			get{return sort;}
			set{
				if(sort == value)
					return;
				sort = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public string DateCreated
		{
			get{return dateCreated;}
			set{
				if(dateCreated == value)
					return;
				dateCreated = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public string Creator
		{
			get{return creator;}
			set{
				if(creator == value)
					return;
				creator = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public int DatabaseId
		{
			get{return databaseId;}
			set{
				if(databaseId == value)
					return;
				databaseId = value;
				State = DataSource.STATE_MODIFY;
			}
		}
        	

		public string ResourceId
		{
			get{return resourceId;}
			set{
				if(resourceId == value)
					return;
				resourceId = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public int DatasourceType
		{
			get{return datasourceType;}
			set{
				if(datasourceType == value)
					return;
				datasourceType = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public int AccessId
		{
			get{return accessId;}
			set{
				if(accessId == value)
					return;
				accessId = value;
				State = DataSource.STATE_MODIFY;
			}
		}

		public int State
		{
			get{return state;}
			// From CREATE only DELETE has an effect, giving CREATE_DELETE. From MODIFY or FINISH
			// any value is stored. From DELETE or CREATE_DELETE every request is dropped. Example:
			// FINISH, then a Name change gives MODIFY, then DELETE gives DELETE.
			set
			{
				if(state == value)
					return;
				
				if(state==STATE_CREATE)
				{
					if(value==STATE_DELETE)
						state = STATE_CREATE_DELETE;
					return;
				}
				if(state==STATE_MODIFY || state == STATE_FINISH)
				{
					state = value;
					return;
				}
			}
		}

		/// <summary>
		/// Bypasses the transition rules of the State setter, so it can set any baseline, such as
		/// FINISH after loading.
		/// </summary>
		public void InitFinished(int sta)
		{
			state = sta;
		}


		public ArrayList Parameters
		{
			get{return parameters;}
			set{parameters = value;}
		}

		public ArrayList Attributes
		{
			get{return attributes;}
			set{attributes = value;}
		}

		public DataSourceSQL Sql
		{
			get{return sql;}
			set{sql=value;}
		}
		
		/// <summary>
		/// Matches public properties by name only and writes each one the target can write, using
		/// the reflection getter and setter; a type that does not fit makes SetValue throw. Writing
		/// goes through the target's setters, so their side effects run.
		/// </summary>
		public static void CopyValue(object origin,object target)
		{
			System.Reflection.PropertyInfo[] targetPropertyInfos = target.GetType().GetProperties();
			System.Reflection.PropertyInfo[] originPropertyInfos = origin.GetType().GetProperties();
			for(int originIndex = 0;originIndex < originPropertyInfos.Length;originIndex ++)
			{
				for(int targetIndex=0;targetIndex < targetPropertyInfos.Length;targetIndex ++)
				{
					if(originPropertyInfos[originIndex].Name == targetPropertyInfos[targetIndex].Name && targetPropertyInfos[targetIndex].CanWrite)
					{
						targetPropertyInfos[targetIndex].SetValue(target,originPropertyInfos[originIndex].GetValue(origin,null),null);
					}
				}
			}
		}
		/// <summary>
		/// CopyValue leaves the copy sharing the lists and the Sql object, and pushes State through
		/// the setter of a new CREATE instance. The lines below swap in per-element copies, and
		/// InitFinished restores this source's exact state.
		/// </summary>
		public DataSource Copy()
		{
			DataSource result = new DataSource();
			CopyValue(this,result);
			result.Parameters = new ArrayList();
			foreach(Parameter param in Parameters)
			{
				result.Parameters.Add(param.Copy());
			}
			result.Attributes = new ArrayList();
			foreach(Attribute atb in Attributes)
			{
				result.Attributes.Add(atb.Copy());
			}
			if(sql != null) result.Sql = Sql.Copy();
			result.InitFinished(state);
			return result;
		}
		/// <summary>
		/// Index is one past the count of non-deleted attributes: three attributes with one at or
		/// past STATE_DELETE give Index 3. The state is set before AddAttribute, so handlers of
		/// OnAttributeAdded see STATE_CREATE.
		/// </summary>
		public Attribute CreateAttribute()
		{	
			Attribute a = new Attribute(IDFactory.ProcedureId());
			a.DataSourceId = id.ToString();
			a.Index = AttributeCount()+1;
			a.InitFinished(Attribute.STATE_CREATE);
			AddAttribute(a);
			return a;

		}

		/// <summary>
		/// Bubble sort by ascending Index. It swaps only on a strict less-than, so equal indices
		/// keep their order. With zero or one attribute the outer loop never runs.
		/// </summary>
		public void SortAttribute()
		{
			Attribute temper;
			
			for(int i=0;i<attributes.Count-1;i++)
			{
				for(int k=1;k<attributes.Count-i;k++)
				{
					if(((Attribute)attributes[k]).Index < ((Attribute)attributes[k-1]).Index)
					{
						temper = (Attribute)attributes[k];
						attributes[k] = attributes[k-1];
						attributes[k-1] = temper;
					}
				}
			}
		}

		/// <summary>
		/// Counts attributes whose State is below Attribute.STATE_DELETE, so deleted and
		/// created-then-deleted entries are left out.
		/// </summary>
		public int AttributeCount()
		{
			int count = 0;
			foreach(Attribute atb in attributes)
			{
				if(atb.State<Attribute.STATE_DELETE)
					count ++;
			}
			return count;
		}

		/// <summary>
		/// Parameters are compared against Attribute.STATE_DELETE, the same limit AttributeCount
		/// uses.
		/// </summary>
		public int ParameterCount()
		{
			int count = 0;
			foreach(Parameter atb in parameters) 
			{
				if(atb.State<Attribute.STATE_DELETE)
					count ++;
			}
			return count;
		}

		public Parameter CreateParameter(){
			Parameter param =new Parameter();
			param.DataSourceId = id;
			param.Index = ParameterCount()+1;
			// AddParameter runs before InitFinished here, so OnParameterAdded handlers see the
			// parameter before its state is set to STATE_CREATE.
			AddParameter(param);
			param.InitFinished(Parameter.STATE_CREATE);
			return param;
		}

		
		public event AddAttributeToDataSource OnAttributeAdded;
		/// <summary>
		/// The list is left unchanged and no event is raised when ArrayList.Contains already finds
		/// the attribute. Raising the event needs Id to be set, since id.ToString() is called.
		/// </summary>
		public void AddAttribute(Attribute ab)
		{
			if(!Attributes.Contains(ab))
			{
				Attributes.Add(ab);	
				if(OnAttributeAdded != null)
					OnAttributeAdded(this.id.ToString() , ab.Id);
			}
		}

		public event AddParameterToDataSource OnParameterAdded;
		public void AddParameter(Parameter param)
		{
			if(!parameters.Contains(param))
			{
				parameters.Add(param);
				if(OnParameterAdded != null)
					OnParameterAdded(this.id.ToString() , param);
			}
		}

		/// <summary>
		/// Returns the smallest positive number whose text matches no attribute Id, deleted ones
		/// included: ids "1", "2", "4" give "3".
		/// </summary>
		public string ProcedureAttributeId()
		{
			int i = 1;
			while(true)
			{
				if(GetAttribute(i.ToString()) == null)
					return i.ToString();
				i++;
			}
		}

		/// <summary>
		/// Compares trimmed ids and does not skip deleted attributes. The first match wins.
		/// </summary>
		public Attribute GetAttribute(string id)
		{
			foreach(Attribute atb in Attributes)
			{
				if(atb.Id.Trim() == id.Trim())
					return atb;
			}

			return null;
		}
		public override string ToString()
		{
			if(caption==null)
				return "";
			return caption;
		}
		/// <summary>
		/// Unlike GetAttribute, this skips attributes at or past STATE_DELETE and compares names
		/// exactly.
		/// </summary>
		public Attribute GetAttributeByName(string aName)
		{
			foreach(Attribute atb in attributes)
			{
				if(atb.State < Attribute.STATE_DELETE && atb.Name == aName)
					return atb;
			}
			return null;
		}
		
		/// <summary>
		/// Writes the fields as attributes of one element. A parameters child is added only when at
		/// least one Parameter returns a node.
		/// </summary>
		public XmlNode SaveInfo(XmlDocument doc)
		{
			if(State==STATE_IGNORE)
				return null;
			XmlNode node = doc.CreateElement("datasource");
			XmlAttribute atb;
			atb = doc.CreateAttribute("state");
			atb.Value = state.ToString();
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("sjy_id");
			atb.Value = id.ToString();
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("sjymc");
			atb.Value = name;
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("lx");
			atb.Value = datasourceType.ToString();
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("sjybt");
			atb.Value = caption;
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("sjygs");
			atb.Value = format;
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("sjysm");
			atb.Value = comments;
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("sjylb");
			atb.Value = sort;
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("jlrq");
			atb.Value = dateCreated;	
			node.Attributes.Append(atb);		
			atb = doc.CreateAttribute("jlr");
			atb.Value = creator;
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("zyid");
			atb.Value = resourceId;
			node.Attributes.Append(atb);
			atb = doc.CreateAttribute("sjjcq_id");
			atb.Value = accessId.ToString();
			node.Attributes.Append(atb);
			if(parameters != null)
			{
				XmlNode paramNode = doc.CreateElement("parameters");
				foreach(Parameter param in parameters)
				{
					XmlNode pNode = param.SaveInfo(doc);
					if(pNode != null) paramNode.AppendChild(pNode);
				}
				if(paramNode.ChildNodes.Count > 0) node.AppendChild(paramNode);
			}
			if(sql!=null)
			{
				// An SQL object with empty text is marked STATE_IGNORE before its SaveInfo runs,
				// and is appended only if that call returns a node.
				if(sql.Sql=="")
					sql.State = DataSourceSQL.STATE_IGNORE;
				XmlNode sqlNode = sql.SaveInfo(doc);
				if(sqlNode != null) node.AppendChild(sqlNode);
			}
			
			return node;
		}
	}
}
