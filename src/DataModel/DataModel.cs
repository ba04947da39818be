/*
 * Keeps a model's databases, domains and relations in three ArrayLists and changes them only
 * through its methods, which update the lists and the regions inside each database, then raise the
 * matching event so listeners can follow. Data sources live inside databases and are found by
 * scanning every database in list order. Deleting a database, data source, region or relation is
 * logical: its State is set to 3 and a modified event with type 0 is raised, while the object
 * stays in its list. Events are raised without a null check, so every event needs a subscriber
 * before any changing method runs. SaveInfo writes the whole model as one "model" XML element.
 */
using System;
using System.Xml;
using System.Collections;
using DataModelFrame;

namespace DataModel
{
	/// <summary>
	/// DataModel 的摘要说明。
	/// </summary>
	public class DataModel:IDataModel
	{
		private String name;
		/// <summary>
		/// Holds IDataBase objects; lookups match on the trimmed Id, and logically deleted
		/// databases stay here.
		/// </summary>
		private ArrayList dataBases=new ArrayList();
		private ArrayList domains=new ArrayList();
		/// <summary>
		/// Holds Relation objects, including ones marked deleted (State 3), because DeleteRelation
		/// never removes them from this list.
		/// </summary>
		private ArrayList relations=new ArrayList();

		#region props
		public String Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name=value;
			}
		}
				
		/// <summary>
		/// Replacing the list through this setter does not subscribe to the new databases' events,
		/// so their changes are not forwarded as AddDataBase would do.
		/// </summary>
		public ArrayList DataBases
		{
			get
			{
				return dataBases;
			}
			set
			{
				dataBases = value;
			}
		}

		public ArrayList Domains
		{
			get
			{
				return domains;
			}
			set
			{
				domains = value;
			}
		}

		public ArrayList Relations
		{
			get
			{
				return relations;
			}
			set
			{
				relations=value;
			}
		}
		#endregion

		/// <summary>
		/// Counts up from 1 and returns the first number not used as a database id, so ids "1", "2"
		/// and "4" give "3"; deleted databases keep their ids, so those are never reused.
		/// </summary>
		private String ProduceDataBaseId()
		{
			int i=1;
			while(true)
			{
				if(this.GetDataBase(i.ToString())==null)
					return i.ToString();
				i++;
			}
		}

		/// <summary>
		/// Returns whatever IDFactory.ProcedureId produces; every data source creator here takes
		/// its id from this.
		/// </summary>
		public String ProduceDataSourceId()
		{
			return IDFactory.ProcedureId();
		}
		
	
		#region CreateRegion
		/// <summary>
		/// The trimmed id is used for the lookup but the untrimmed one goes to the event; an
		/// unknown database makes this a silent no-op.
		/// </summary>
		public void CreateRegion(String dbId)
		{
			IDataBase db=this.GetDataBase(dbId.Trim());
			if(db!=null)
			{
				String newRegionId=db.CreateRegion();
				OnRegionAdded(dbId,newRegionId);
			}
		}

		public void AddRegion(String dbId,Region rg)
		{
			IDataBase db=this.GetDataBase(dbId.Trim());
			if(db!=null)
			{
				String newRegionId=db.AddRegion(rg);
				OnRegionAdded(dbId,newRegionId);
			}
		}
		#endregion

		#region GetDomain
		/// <summary>
		/// 根据域的ID获取域对象
		/// </summary>
		/// <param name="id">域的ID</param>
		public DataDomain GetDomain(String id)
		{
			// Compares ids exactly, without the trimming GetDataBase and GetRelation do.
			foreach(DataDomain dd in domains)
			{
				if(dd.Id==id) return dd;
			}
			return null;
		}
		#endregion

		#region 事件
		/// <summary>
		/// 数据模型视图中某个数据库被添加
		/// </summary>
		public event AddDataBaseEvent OnDataBaseAdded;
		/// <summary>
		/// 数据模型视图中某个数据源（表或者视图）添加
		/// </summary>
		public event AddDataSouceEvent OnDataSourceAdded;
		/// <summary>
		/// 数据模型视图中添加了一个区域
		/// </summary>
		public event AddRegionEvent OnRegionAdded;
		/// <summary>
		/// 数据源被添加到区域中
		/// </summary>
		public event AddDataSourceToRegion OnDataSourceAddedToRegion;
		/// <summary>
		/// 数据源中添加了一个档期属性
		/// </summary>
		public event AddAttributeToDataSource OnDataSourceAddedAttribute;
		/// <summary>
		/// 关系对象被添加到数据模型中
		/// </summary>
		public event AddRelationEvent OnRelationAdded;
		/// <summary>
		/// 数据库被修改之后发生的事件
		/// </summary>
		public event DataBaseModifiedEvent OnDataBaseModified;
		/// <summary>
		/// 关系被区域删除事件
		/// </summary>
		public event RemoveRelationFromRegionEvent OnRemoveRelationFromRegion;
		/// <summary>
		/// 关系区域发生变化的时候发生。
		/// </summary>
		public event RegionModifiedEvent OnRegionModified;
		/// <summary>
		/// 表或者视图被区域删除时发生
		/// </summary>
		public event RemoveDataSourceFromRegionEvent OnRemoveDataSourceFromRegion;
		/// <summary>
		/// 表或者视图发生改变的时候发生
		/// </summary>		
		public event DataSourceModifiedEvent OnDataSourceModified;
		/// <summary>
		/// 关系属性发生变化的时候发生
		/// </summary>
		public event RelationModifiedEvent OnRelationModified;
		#endregion
		
		#region Data Base
		public void CreateDataBase()
		{
			// InitFinished(1) runs before AddDataBase, so the database is finished before
			// listeners hear of it.
			IDataBase db=new DataBase(this.ProduceDataBaseId());
			((DataBase)db).InitFinished(1);
			AddDataBase(db);
		}

		public void AddDataBase(IDataBase db)
		{
			// A database whose trimmed id is already present is ignored without an event.
			if(this.GetDataBase(db.Id.Trim())==null)
			{
				this.dataBases.Add(db);
				((DataBase)db).OnDataBaseModified+=new DataBaseModifiedEvent(DataModel_OnDataBaseModified);
				OnDataBaseAdded(db.Id);
			}
		}

		private void DataModel_OnDataBaseModified(string id, int modifyType)
		{
			this.OnDataBaseModified(id,modifyType);
		}

		public void DeleteDataBase(String dbid)
		{
			DataBase db=(DataBase)this.GetDataBase(dbid);
			if(db!=null)
			{
				// Only the database is marked; its data sources, regions and relations keep their
				// state.
				db.State=3;
				this.OnDataBaseModified(dbid,0);
			}
		}
		

		public void DeleteDataSource(String dsid)
		{
			DataSource ds=(DataSource)this.GetDataSource(dsid);
			if(ds!=null)
			{
				// DeleteRelation changes only the relation's State and region contents, not this
				// list, so calling it inside the foreach does not change the collection being
				// enumerated.
				foreach(Relation r in relations)
				{
					if((r.PTable==ds)||(r.CTable==ds))
						this.DeleteRelation(r.Id);
				}
				// Relations touching the data source are removed from regions first, then the data
				// source itself, each removal with its own event, and the mark and event come
				// last.
				foreach(DataBase db in dataBases)
				{
					foreach(Region rg in db.Regions)
					{
						if(rg.DataSources.Contains(ds))
						{
							rg.removeDataSource(ds);
							OnRemoveDataSourceFromRegion(db.Id,rg.Id,dsid);
						}
					}
				}
				ds.State=3;
				OnDataSourceModified(ds.Id.ToString(),0);
			}
		}

				public void DeleteRegion(String dbid,String rid)
		{
			// No null checks here: an unknown database or region throws NullReferenceException,
			// and the region's data sources and relations are left untouched.
			DataBase db=(DataBase)(this.GetDataBase(dbid));
			Region r=db.GetRegion(rid);
			r.State=3;
			OnRegionModified(dbid,r.Id.ToString(),0);
		}
		public void DeleteRelation(String reid)
		{
			Relation r=(Relation)GetRelation(reid);
			if(r!=null)
			{
				// Removes the relation from every region that holds it, raising one event per
				// region, before marking it deleted.
				foreach(DataBase db in this.dataBases)
				{
					foreach(Region rg in db.Regions)
					{
						if(rg.Relations.Contains(r))
						{
							rg.removeRelation(r);
							OnRemoveRelationFromRegion(db.Id,rg.Id,r.Id);
						}
					}
				}
				r.State=3;
				OnRelationModified(r.Id,0);
			}
		}

		public string GetRegionCaption(String dbid, string regionId)
		{
			// Throws NullReferenceException if the database id is unknown.
			DataBase db=(DataBase)this.GetDataBase(dbid);
			return db.GetRegionCaption(regionId);
		}

		public void SetRegionName(String dbid,String rgid,String name)
		{
			DataBase db=(DataBase)this.GetDataBase(dbid);
			Region rg=(Region)db.GetRegion(rgid);
			// Setting the same caption returns early so no event is raised; a rename raises type
			// 1, where deletions raise type 0.
			if(rg.Caption == name)
				return;
			rg.Caption=name;
			OnRegionModified(dbid,rgid,1);
		}

		public void LoadDataFromXML(XmlDocument data)
		{
	
		}
		#endregion

		#region 数据库管理
		/// <summary>
		/// 从数据库集合中获得数据库对象
		/// </summary>
		
		public IDataBase GetDataBase(String id)
		{
			// Only the stored id is trimmed, not the argument, so callers that may pass padded ids
			// trim them first.
			foreach(IDataBase db in dataBases)
			{
				if(db.Id.Trim()==id)
				{
					return db;
				}
			}
			return null;
		}
		#endregion


		#region 数据源对象
		//在某个数据库里新建一个表对象
		public String CreateTable(String dbid)
		{

			// If dbid names no database, AddDataSource adds nothing, yet this still returns the
			// new id.
			IDataSource ids=new Table(dbid,this.ProduceDataSourceId());
			AddDataSource(ids);
			return ids.Id.ToString();
		}

		public String CreateView(String dbid)
		{
			IDataSource ids=new ViewDataSource(dbid,this.ProduceDataSourceId());
			AddDataSource(ids);
			return ids.Id.ToString();
		}

		public String CreateProcedure(String dbid)
		{
			IDataSource ids=new Procedure(dbid,this.ProduceDataSourceId());
			AddDataSource(ids);
			return ids.Id.ToString();
		}

		public String CreateSQLDataSource(string dbid)
		{
			IDataSource ids=new SQLDataSource(dbid,this.ProduceDataSourceId());
			this.AddDataSource(ids);
			return ids.Id.ToString();
		}

		//将创建好的表对象添加到数据模型中
		public void AddDataSource(IDataSource ids)
		{
			IDataBase db;
			// The duplicate check searches every database, not only the target one.
			if(this.GetDataSource(ids.Id.ToString())==null)
			{
				db=GetDataBase(ids.DatabaseId.ToString());
				if(db!=null)
				{
					db.AddDataSource(ids as IDataSource);
					((DataSource)ids).OnAttributeAdded+=new AddAttributeToDataSource(DataModel_OnAttributeAdded);
					// Kind codes raised: Table 0, Procedure 1, SQLDataSource 2, ViewDataSource 3;
					// the exact type is compared, so any other type is added and subscribed but
					// raises no added event.
					if(ids.GetType()==typeof(Table))
						this.OnDataSourceAdded(ids.DatabaseId.ToString(),ids.Id.ToString(),0);
					else if(ids.GetType() == typeof(SQLDataSource))
						this.OnDataSourceAdded(ids.DatabaseId.ToString(),ids.Id.ToString(),2);
					else if(ids.GetType()==typeof(ViewDataSource))
						this.OnDataSourceAdded(ids.DatabaseId.ToString(),ids.Id.ToString(),3);
					else if(ids.GetType() == typeof(Procedure))
						this.OnDataSourceAdded(ids.DatabaseId.ToString(),ids.Id.ToString(),1);
				}
			}
		}

		/// <summary>
		/// Forwards a data source's attribute-added event to this model's listeners.
		/// </summary>
		private void DataModel_OnAttributeAdded(string dataSourceId, string attributeId)
		{
			this.OnDataSourceAddedAttribute(dataSourceId,attributeId);
		}
		#endregion

		#region 关系对象
		public Relation GetRelation(String id)
		{
			foreach(Relation r in relations)
			{
				// Both sides are trimmed, and relations marked deleted are still found.
				if(r.Id.Trim()==id.Trim()) return r;
			}
			return null;
		}
		#endregion

		#region Caption管理
		// 获得视图或者表的REMARKS属性
		public string GetDataSourceCaption(String id)
		{
			IDataSource ids=GetDataSource(id);
			// Returns an empty string for an unknown id, whereas GetDataBaseCaption returns null.
			if(ids == null)
				return "";
			return ids.Caption;
		}

		// 设置视图或者表的REMARKS属性
		public void SetDataSourceCaption(String id,String caption)
		{
			IDataSource ids=GetDataSource(id);
			// Sets the caption without raising any event; an unknown id does nothing.
			if(ids!=null)
				ids.Caption=caption;
		}

		// 获得某个数据源
		public IDataSource GetDataSource(String id)
		{
			foreach(IDataBase ndataBase in dataBases)
			{
				// Returns the first match in database list order.
				IDataSource dataSource=ndataBase.GetDataSource(id);
				if(dataSource!=null)
					return dataSource;
			}
			return null;
		}

		public IDataSource GetDataSource(String dbid,String id)
		{
			IDataBase db=GetDataBase(dbid);
			if(db!=null)
				return db.GetDataSource(id);
			return null;
		}

		// 获得数据源某个数据库的Caption
		public String GetDataBaseCaption(String dbid)
		{
			foreach(DataBase db in dataBases)
			{
				// Returns null when no database matches.
				if(db.Id.Trim()==dbid.Trim())
					return db.Caption;
			}
			return null;
		}

		// 获得区域的信息
		public XmlDocument GetRegionInfo(String dbid,String regionId)
		{
			// No null checks; an unknown database or region throws.
			DataBase db=(DataBase)this.GetDataBase(dbid);
			Region rg=(Region)db.GetRegion(regionId);
			return rg.Info;
		}

		// 从区域里删除一个数据源
		public bool RemoveDataSourceFromRegion(String dbid,String rgid,String dsid)
		{
			DataBase db=(DataBase)this.GetDataBase(dbid);
			Region rg=(Region)db.GetRegion(rgid);
			DataSource ds=(DataSource)GetDataSource(dsid);
			// Relations involving the data source stay in the region, the event is raised even if
			// it was not there, and true is returned whenever no exception occurs.
			rg.removeDataSource(ds);
			OnRemoveDataSourceFromRegion(dbid,rgid,dsid);
			return true;
		}

		//获得属性的Remarks属性
		public string GetAttributeCaption(String dataSourceId,String attributeId)
		{
			DataSource ds=(DataSource)GetDataSource(dataSourceId);
			// Throws if the data source or attribute is missing.
			return ds.GetAttribute(attributeId).Caption;
		}
		#endregion

		#region 数据驱动信息
		//为数据驱动对象创建Id号
		public String ProcedureDriverId()
		{
			// Joins the local time's year, month, day, hour, minute, second and millisecond as
			// plain numbers with no padding or separators, so hour 9 and minute 5 become "95";
			// relations also take their ids from this.
			string id=DateTime.Now.Year.ToString()+DateTime.Now.Month.ToString()+DateTime.Now.Day.ToString()
				+DateTime.Now.Hour.ToString()+DateTime.Now.Minute.ToString()+DateTime.Now.Second.ToString()
				+DateTime.Now.Millisecond.ToString();
			return id;
		}
		//创建一个数据驱动对象
		public String CreateDataDriver(String dsid,String abId,String tdsid,String tabid,int type)
		{
			// Attaches a driver to attribute abId of dsid pointing at tdsid/tabid with the given
			// type; no event is raised, and a missing source or attribute throws.
			DataSource ds=(DataSource)this.GetDataSource(dsid);
			Attribute ab=ds.GetAttribute(abId);
			DataDriver dd=new DataDriver(this.ProcedureDriverId(),tdsid,tabid,type);
			ab.AddDriver(dd);
			return dd.Id;
		}
		#endregion

		#region 域管理
		public String GetDomainName(String domainId)
		{
			// A null or unknown domain id both give an empty string.
			if(domainId!=null)
			{
				foreach(DataDomain dd in domains)
				{
					if(dd.Id==domainId)
						return dd.Name;
				}
			}
			return "";
		}
		#endregion

		#region 关系管理
		public void CreateRelation(String pDataSourceId,String cDataSourceId,int createLineType)
		{
			DataSource pTable=(DataSource)GetDataSource(pDataSourceId);
			DataSource cTable=(DataSource)GetDataSource(cDataSourceId);
			Relation newRelation=new Relation(this.ProcedureDriverId(),pTable,cTable);
			newRelation.RelationType=createLineType.ToString();
			
			
			// Type 0: every parent key attribute not marked deleted (State below 3) gets a child
			// attribute of the same name, reused if present, else copied with drivers cleared, a
			// new id and the child's data source id, and the child attribute becomes a key.
			if(newRelation.RelationType=="0")
			{
				foreach(Attribute ab in pTable.Attributes)
				{
					if((ab.State<3)&&ab.IsPKey)
					{
					
						Attribute ateab=cTable.GetAttributeByName(ab.Name);
						if(ateab==null)
						{
							ateab=ab.Copy();
							ateab.Drivers.Clear();
							ateab.Id=IDFactory.ProcedureId();
							ateab.DataSourceId=cTable.Id.ToString();
							ateab.IsPKey=true;
							ateab.InitFinished(1);
							cTable.AddAttribute(ateab);
						}
						else
						{
							ateab.IsPKey=true;
						}
						// Each RField pairs the parent attribute with its child counterpart.
						RField newRelationField=new RField(ab,ateab);
						newRelation.RFields.Add(newRelationField);
					}
				}
			}
			else if(newRelation.RelationType=="1")
			{
				foreach(Attribute ab in pTable.Attributes)
				{
					if((ab.State<3)&&ab.IsPKey)
					{
						Attribute ateab=cTable.GetAttributeByName(ab.Name);
						if(ateab==null)
						{
							ateab=ab.Copy();
							ateab.Drivers.Clear();
							ateab.DataSourceId=cTable.Id.ToString();
							ateab.IsPKey=false;
							ateab.InitFinished(1);
							cTable.AddAttribute(ateab);
						}
						else
							ateab.IsPKey=false;
						RField newRelationField=new RField(ab,ateab);
						newRelation.RFields.Add(newRelationField);
					}
				}
			}
			// Adds the relation to every region holding both ends; AddRelation below then repeats
			// this region pass for the same new relation.
			foreach(DataBase db in dataBases)
			{
				foreach(Region rg in db.Regions)
				{
					if((rg.DataSources.Contains(pTable))&&(rg.DataSources.Contains(cTable)))
					{
						rg.AddRelation(newRelation,null);
					}
				}
			}
			this.AddRelation(newRelation);
		}
		
		public String GetRelationName(String id)
		{
			Relation r=(Relation)GetRelation(id);
			// Throws if the relation id is unknown.
			return r.Name;
		}

		public void AddRelation(Relation r)
		{
			// A relation already in the list is ignored with no event; State is not checked here.
			if(!relations.Contains(r))
			{
				relations.Add(r);
				foreach(DataBase db in dataBases)
				{
					foreach(Region rg in db.Regions)
					{
						if((rg.DataSources.Contains(r.PTable))&&(rg.DataSources.Contains(r.CTable)))
							rg.AddRelation(r,null);
					}
				}
				OnRelationAdded(r.Id);
			}
		}
		#endregion

		#region 区域管理
		public void AddTableToRegion(String dbid,String regionid,String datasourceid)
		{
			DataBase db=(DataBase)this.GetDataBase(dbid);
			Region rg=(Region)db.GetRegion(regionid);
			DataSource ds=(DataSource)GetDataSource(datasourceid);
			// Relations are linked and the event raised only when the region accepts the data
			// source. Each relation not marked deleted with this data source at one end is added
			// if its other end is already in the region; a relation from the data source to itself
			// matches the first branch and is added.
			if(rg.AddDataSource(ds,(XmlNode)null))
			{
				foreach(Relation r in relations)
				{
					if(r.State>=3)
						continue;
					if(r.PTable==ds)
					{
						if(rg.DataSources.Contains(r.CTable))
						{
							rg.AddRelation(r,null);
						}
					}else if(r.CTable==ds)
					{
						if(rg.DataSources.Contains(r.PTable))
						{
							rg.AddRelation(r,null);
						}
					}
				}
				OnDataSourceAddedToRegion(dbid,regionid,datasourceid);
			}
		}

		/// <summary>
		/// Same as the overload above, but passes the caller's layout node to the region.
		/// </summary>
		public void AddTableToRegion(String dbid,String regionid,String datasourceid,XmlNode node)
		{
			DataBase db=(DataBase)this.GetDataBase(dbid);
			Region rg=(Region)db.GetRegion(regionid);
			DataSource ds=(DataSource)GetDataSource(datasourceid);

			if(rg.AddDataSource(ds,node))
			{
				foreach(Relation r in relations)
				{
					if(r.State>=3)
						continue;
					if(r.PTable==ds)
					{
						if(rg.DataSources.Contains(r.CTable))
						{
							rg.AddRelation(r,null);
						}
					}else if(r.CTable==ds)
					{
						if(rg.DataSources.Contains(r.PTable))
						{
							rg.AddRelation(r,null);
						}
					}
				}
				OnDataSourceAddedToRegion(dbid,regionid,datasourceid);
			}
		}

		/// <summary>
		/// Same again, passing position x with no layout node.
		/// </summary>
		public void AddTableToRegion(String dbid,String regionid,String datasourceid,int x)
		{
			DataBase db=(DataBase)this.GetDataBase(dbid);
			Region rg=(Region)db.GetRegion(regionid);
			DataSource ds=(DataSource)GetDataSource(datasourceid);

			if(rg.AddDataSource(ds,(XmlNode)null,x))
			{
				foreach(Relation r in relations)
				{
					if(r.State>=3)
						continue;
					if(r.PTable==ds)
					{
						if(rg.DataSources.Contains(r.CTable))
						{
							rg.AddRelation(r,null);
						}
					}else if(r.CTable==ds)
					{
						if(rg.DataSources.Contains(r.PTable))
						{
							rg.AddRelation(r,null);
						}
					}
				}
				OnDataSourceAddedToRegion(dbid,regionid,datasourceid);
			}
		}

		public void AddTableToRegion(String dbid,String regionid,String datasourceid,int x,int y)
		{
			DataBase db=(DataBase)this.GetDataBase(dbid);
			Region rg=(Region)db.GetRegion(regionid);
			DataSource ds=(DataSource)GetDataSource(datasourceid);

			//每个表获取一个新的节点
			XmlDocument doc=new XmlDocument();
			XmlNode node=doc.CreateElement("datasource");
			XmlAttribute idAtt=doc.CreateAttribute("id");
			XmlAttribute topAtt=doc.CreateAttribute("top");
			XmlAttribute leftAtt=doc.CreateAttribute("left");
			XmlAttribute widthAtt=doc.CreateAttribute("width");
			XmlAttribute heightAtt=doc.CreateAttribute("height");
			idAtt.Value=ds.Id.ToString();
			topAtt.Value=y.ToString();
			leftAtt.Value=x.ToString();
			widthAtt.Value="100";
			heightAtt.Value="150";
			node.Attributes.Append(idAtt);
			node.Attributes.Append(topAtt);
			node.Attributes.Append(leftAtt);
			node.Attributes.Append(widthAtt);
			node.Attributes.Append(heightAtt);
			if(rg.AddDataSource(ds,node,x))
			{
				foreach(Relation r in relations)
				{
					if(r.State>=3)
						continue;
					if(r.PTable==ds)
					{
						if(rg.DataSources.Contains(r.CTable))
						{
							rg.AddRelation(r,null);
						}
					}else if(r.CTable==ds)
					{
						if(rg.DataSources.Contains(r.PTable))
						{
							rg.AddRelation(r,null);
						}
					}
				}
				OnDataSourceAddedToRegion(dbid,regionid,datasourceid);
			}
		}
		#endregion

		//产生数据模型的信息
		public XmlNode SaveInfo(XmlDocument doc)
		{
			// The node is returned but not appended to doc, so the caller must attach it.
			XmlNode mn=doc.CreateElement("model");
			foreach(DataBase db in dataBases)
			{
				XmlNode dn=db.SaveInfo(doc);
				// A database whose SaveInfo returns null is skipped with all its data sources,
				// attributes and drivers.
				if(dn!=null)
				{
					mn.AppendChild(dn);
					foreach(DataSource ds in db.DataSources)
					{
						XmlNode dsn=ds.SaveInfo(doc);
						if(dsn!=null)
						{
							dn.AppendChild(dsn);
							foreach(Attribute ab in ds.Attributes)
							{
								// A null attribute node is skipped, but that attribute's drivers
								// are still written.
								XmlNode abn=ab.SaveInfo(doc);
								if(abn!=null)
									dsn.AppendChild(abn);
								foreach(DataDriver dd in ab.Drivers)
								{
									XmlNode dn1=dd.SaveInfo(doc);
									if(dn1!=null)
									{
										// Driver nodes go under the database node, not the
										// attribute, with sjy_id and sxid overwritten by the data
										// source id and attribute name; the driver node must
										// already carry both attributes, or this throws.
										dn1.Attributes["sjy_id"].Value=ds.Id.ToString();
										dn1.Attributes["sxid"].Value=ab.Name;
										dn.AppendChild(dn1);
									}
								}
							}
						}
					}
				}
			}


			foreach(DataDomain dd in domains)
			{
				XmlNode dn=dd.SaveInfo(doc);
				if(dn!=null)
					mn.AppendChild(dn);
				// Only nodes whose exact type is ListDomain get their items nested under the
				// domain node.
				if((dn!=null)&&(dd.GetType()==typeof(ListDomain)))
				{
					foreach(ListDomainItem ldi in ((ListDomain)dd).ItemList)
					{
						XmlNode ldin=ldi.SaveInfo(doc);
						if(ldin!=null)
							dn.AppendChild(ldin);
					}
				}
			}

			// Relations are written last, including ones marked deleted, as the relation's own
			// SaveInfo decides.
			foreach(Relation r in relations)
			{
				XmlNode rn=r.SaveInfo(doc);
				if(rn!=null)
				{
					mn.AppendChild(rn);
				}
			}
			return mn;

		}
		public void CreateTable(string dbId, string regionId)
		{
			// Creates the table, then places it with the overload that passes no layout node; the
			// same pattern follows for views, procedures and SQL data sources.
			String newTableId=CreateTable(dbId);
			AddTableToRegion(dbId,regionId,newTableId);
		}
		public void CreateView(string dbId, string regionId)
		{
			String newTableId=CreateView(dbId);
			AddTableToRegion(dbId,regionId,newTableId);
		}
		public void CreateProcedure(string dbId, string regionId)
		{
			String newTableId=CreateProcedure(dbId);
			AddTableToRegion(dbId,regionId,newTableId);
		}
		public void CreateSQLDataSource(string dbId, string regionId)
		{
			String newTableId=CreateSQLDataSource(dbId);
			AddTableToRegion(dbId,regionId,newTableId);
		}
	}
}
