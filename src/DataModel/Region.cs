/*
 * Keeps a region's data sources and relations together with an XmlDocument whose region root
 * mirrors their layout: one datasource element per source with id, top, left, width and height,
 * and one relation element per relation with computed start, middle and end points. Adding a
 * source writes its box, either default, placed on a grid or copied from given XML. AddRelation
 * reads both boxes back from that document to route the connector, so a relation's data sources
 * must be added first. Removing a source also removes every relation that uses it, from the list
 * and the document.
 */
using System;
using System.Collections;
using System.Xml;
namespace DataModel
{
	public class Region
	{
		public const int STATE_FINISH = 0;
		public const int STATE_CREATE = 1;
		public const int STATE_MODIFY = 2;
		public const int STATE_DELETE = 3;
		public const int STATE_CREATE_DELETE = 4;

		string id;
		string name;
		string caption;
		/// <summary>
		/// Unlike DataSource, a region starts in STATE_FINISH, and none of its setters below change
		/// the state.
		/// </summary>
		int state = STATE_FINISH;
		ArrayList dataSources = new ArrayList();
		ArrayList relations = new ArrayList();
		/// <summary>
		/// Layout document read and edited by every method below; its root must be a region element
		/// with name and caption attributes for the Name and Caption setters to work.
		/// </summary>
		XmlDocument info = new XmlDocument();

		
		/// <summary>
		/// The root and its attributes are built before Caption is assigned, because the Caption
		/// setter looks up /region and writes its caption attribute.
		/// </summary>
		public Region(string id)
		{
			Id= id;
			XmlElement node = info.CreateElement("region");
			XmlAttribute atb1 = info.CreateAttribute("id");
			XmlAttribute atb2 = info.CreateAttribute("name");
			XmlAttribute atb3 = info.CreateAttribute("caption");
			atb1.Value = id;
			node.Attributes.Append(atb1);
			node.Attributes.Append(atb2);		
			node.Attributes.Append(atb3);							
			info.AppendChild(node);
			Caption = "新建区域"+id;
		}																

		public int State
		{
			get
			{
				return state;
			}
			// A value equal to the current state is ignored. From CREATE only DELETE has an effect,
			// giving CREATE_DELETE. Any other value ends up stored.
			set
			{
				if(state == value)
					return;

				if(state == STATE_CREATE)
				{
					if(value == STATE_DELETE)
					{
						state = STATE_CREATE_DELETE;
					} 
					return;
				}
				if(state == STATE_MODIFY || state == STATE_FINISH)
				{
					state = value;
				}

				state = value;	

			}
		}

		public void InitFinished(int state)
		{
			this.state = state;
		}

		public ArrayList DataSources
		{
			get{return dataSources;}
			set{dataSources = value;}
		}
		public ArrayList Relations
		{
			get{return relations;}
			set{relations=value;}
		}

		/// <summary>
		/// Writes to a DataSources container with capitalized DataSource and Position elements. The
		/// other methods look up lowercase /region/datasource elements, which this method does not
		/// create. The box is 5, 5, 100, 150.
		/// </summary>
		public void AddDataSourceInfo(DataSource ds)
		{
			XmlElement node = info.DocumentElement;
			XmlNode dataSourcesNode = node.SelectSingleNode("/region/DataSources");
			if(dataSourcesNode == null)
				dataSourcesNode = node.AppendChild(info.CreateElement("DataSources"));
			XmlElement dataSourceNode = info.CreateElement("DataSource");
			XmlElement postionNode = info.CreateElement("Position");
			XmlAttribute atbId =info.CreateAttribute("Id");
			XmlAttribute top = info.CreateAttribute("Top");
			XmlAttribute left = info.CreateAttribute("Left");
			XmlAttribute width = info.CreateAttribute("Width");
			XmlAttribute height = info.CreateAttribute("Height");
			postionNode.Attributes.Append(top);
			postionNode.Attributes.Append(left);
			postionNode.Attributes.Append(width);
			postionNode.Attributes.Append(height);
			dataSourcesNode.AppendChild(dataSourceNode);
			dataSourceNode.AppendChild(postionNode);
			dataSourceNode.Attributes.Append(atbId);
			atbId.Value = ds.Id.ToString();
			top.Value = "5";
			left.Value = "5";
			width.Value = "100";
			height.Value = "150";
		}


		/// <summary>
		/// Returns false and changes nothing when the source is already in the list. Without
		/// positionInfo the box is 5, 5, 100, 150.
		/// </summary>
		public bool AddDataSource(DataSource ds,XmlNode positionInfo)
		{
			if(!dataSources.Contains(ds))
			{
				dataSources.Add(ds);
				XmlNode parentNode = info.SelectSingleNode("/region");
				if(positionInfo == null)
				{
					XmlNode dataSourceNode = info.CreateElement("datasource");
					XmlAttribute atbId =info.CreateAttribute("id");
					XmlAttribute atbTop = info.CreateAttribute("top");
					XmlAttribute atbLeft = info.CreateAttribute("left");
					XmlAttribute atbWidth = info.CreateAttribute("width");
					XmlAttribute atbHeight = info.CreateAttribute("height");
					atbId.Value = ds.Id.ToString();
					atbTop.Value = "5";
					atbLeft.Value = "5";
					atbWidth.Value = "100";
					atbHeight.Value = "150";
					dataSourceNode.Attributes.Append(atbId);
					dataSourceNode.Attributes.Append(atbTop);
					dataSourceNode.Attributes.Append(atbLeft);
					dataSourceNode.Attributes.Append(atbWidth);
					dataSourceNode.Attributes.Append(atbHeight);
					parentNode.AppendChild(dataSourceNode);
				}
				else
				{
					XmlNode dataSourceNode = info.CreateElement("datasource");
					XmlAttribute atbId =info.CreateAttribute("id");
					XmlAttribute atbTop = info.CreateAttribute("top");
					XmlAttribute atbLeft = info.CreateAttribute("left");
					XmlAttribute atbWidth = info.CreateAttribute("width");
					XmlAttribute atbHeight = info.CreateAttribute("height");
					// All five attributes, the id included, come from positionInfo, so the
					// element's id may differ from ds.Id; an absent attribute throws.
					atbId.Value = positionInfo.Attributes["id"].Value;
					atbTop.Value = positionInfo.Attributes["top"].Value;
					atbLeft.Value = positionInfo.Attributes["left"].Value;
					atbWidth.Value = positionInfo.Attributes["width"].Value;
					atbHeight.Value = positionInfo.Attributes["height"].Value;
					dataSourceNode.Attributes.Append(atbId);
					dataSourceNode.Attributes.Append(atbTop);
					dataSourceNode.Attributes.Append(atbLeft);
					dataSourceNode.Attributes.Append(atbWidth);
					dataSourceNode.Attributes.Append(atbHeight);
					parentNode.AppendChild(dataSourceNode);
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Places the box on a grid of five 105-pixel columns and 155-pixel rows, using x as the
		/// slot number.
		/// </summary>
		public bool AddDataSource(DataSource ds,XmlNode positionInfo,int x)
		{
			if(!dataSources.Contains(ds))
			{
				dataSources.Add(ds);
				XmlNode parentNode = info.SelectSingleNode("/region");
				XmlNode dataSourceNode = info.CreateElement("datasource");
				XmlAttribute atbId =info.CreateAttribute("id");
				XmlAttribute atbTop = info.CreateAttribute("top");
				XmlAttribute atbLeft = info.CreateAttribute("left");
				XmlAttribute atbWidth = info.CreateAttribute("width");
				XmlAttribute atbHeight = info.CreateAttribute("height");
				atbId.Value = ds.Id.ToString();
				// Integer division picks the row: x = 7 gives 735 / 525 = 1, so top is 160 and
				// left is 735 % 525 + 5 = 215. x = 0 gives 5, 5.
				atbTop.Value = Convert.ToString(x*(100+5)/525*(150+5)+5);
				atbLeft.Value = Convert.ToString(x*(100+5)%525+5);
				atbWidth.Value = "100";
				atbHeight.Value = "150";
				dataSourceNode.Attributes.Append(atbId);
				dataSourceNode.Attributes.Append(atbTop);
				dataSourceNode.Attributes.Append(atbLeft);
				dataSourceNode.Attributes.Append(atbWidth);
				dataSourceNode.Attributes.Append(atbHeight);
				// Given position XML overrides every computed value, the id included.
				if(positionInfo!=null)
				{
					dataSourceNode.Attributes["id"].Value = positionInfo.Attributes["id"].Value;
					dataSourceNode.Attributes["top"].Value = positionInfo.Attributes["top"].Value;
					dataSourceNode.Attributes["left"].Value = positionInfo.Attributes["left"].Value;
					dataSourceNode.Attributes["width"].Value = positionInfo.Attributes["width"].Value;
					dataSourceNode.Attributes["height"].Value = positionInfo.Attributes["height"].Value;
				}
				parentNode.AppendChild(dataSourceNode);
				return true;
			}
			else
				return false;
		}

		public void removeDataSource(DataSource ds)
		{
			if(dataSources.Contains(ds))
			{
				// Relations are collected first and removed in a second loop, because
				// removeRelation changes the list the first loop walks.
				ArrayList deleteRelations = new ArrayList();
				foreach(Relation rtion in relations)
				{
					if(rtion.PTable == ds || rtion.CTable == ds)
						deleteRelations.Add(rtion);
				}
				foreach(Relation rt in deleteRelations)
					removeRelation(rt);

				dataSources.Remove(ds);
				// The id is joined into the XPath as it stands; a datasource element with this id
				// must exist, or RemoveChild gets null.
				XmlNode node = info.SelectSingleNode("/region/datasource[@id='"+ds.Id+"']");
				XmlNode parent = info.SelectSingleNode("/region");
				parent.RemoveChild(node);
			}
		}

		public void removeRelation(Relation rt)
		{
			if(relations.Contains(rt))
			{
				relations.Remove(rt);
				// A relation element with this id must exist in the document.
				XmlNode node = info.SelectSingleNode("/region/relation[@id='"+rt.Id+"']");
				XmlNode parent = info.SelectSingleNode("/region");
				parent.RemoveChild(node);
			}
		}
		/// <summary>
		/// Replaces only the child points of the relation element with the same id; its attributes
		/// stay. No match means no change.
		/// </summary>
		public void SetRelationInfo(XmlNode reNode)
		{
			XmlNode node = info.SelectSingleNode("/region/relation[@id='"+reNode.Attributes["id"].Value+"']");
			if(node != null)
				node.InnerXml = reNode.InnerXml;
		}

		
		
		/// <summary>
		/// With positionInfo the given node is appended as it is, so it must belong to Info's
		/// document. Without it a relation element is built from the two data source boxes.
		/// </summary>
		public void AddRelation(Relation rt , XmlNode positionInfo)
		{
			if(!relations.Contains(rt))
			{
				relations.Add(rt);
				XmlNode parentNode = info.SelectSingleNode("/region");
				if(positionInfo == null)
				{
					XmlNode relationNode = info.CreateElement("relation");
					XmlAttribute atbId =info.CreateAttribute("id");
					XmlAttribute atbPDSId = info.CreateAttribute("pdsid");
					XmlAttribute atbCDSId = info.CreateAttribute("cdsid");
					XmlAttribute atbType = info.CreateAttribute("type");
					relationNode.Attributes.Append(atbId);
					relationNode.Attributes.Append(atbPDSId);
					relationNode.Attributes.Append(atbCDSId);
					relationNode.Attributes.Append(atbType);
					
					XmlNode startPointNode = info.CreateElement("startpoint");
					XmlAttribute spx = info.CreateAttribute("x");
					XmlAttribute spy = info.CreateAttribute("y");
					startPointNode.Attributes.Append(spx);
					startPointNode.Attributes.Append(spy);

					XmlNode middlePointNode = info.CreateElement("middlepoint");
					XmlAttribute mpx = info.CreateAttribute("x");
					XmlAttribute mpy = info.CreateAttribute("y");
					middlePointNode.Attributes.Append(mpx);
					middlePointNode.Attributes.Append(mpy);

					XmlNode endPointNode = info.CreateElement("endpoint");
					XmlAttribute epx = info.CreateAttribute("x");
					XmlAttribute epy = info.CreateAttribute("y");
					endPointNode.Attributes.Append(epx);
					endPointNode.Attributes.Append(epy);

					relationNode.AppendChild(startPointNode);
					relationNode.AppendChild(middlePointNode);
					relationNode.AppendChild(endPointNode);
					atbId.Value = rt.Id.ToString();
					atbPDSId.Value = rt.PTable.Id.ToString();
					atbCDSId.Value = rt.CTable.Id.ToString();
					atbType.Value =rt.RelationType.Trim();

					// Both boxes must already be in the document; a missing one makes the
					// attribute reads throw.
					XmlNode psource = info.SelectSingleNode("/region/datasource[@id='"+rt.PTable.Id+"']");
					XmlNode pdest = info.SelectSingleNode("/region/datasource[@id='"+rt.CTable.Id+"']");
					int pleft = Convert.ToInt32(psource.Attributes["left"].Value);
					int pright = Convert.ToInt32(psource.Attributes["left"].Value)+Convert.ToInt32(psource.Attributes["width"].Value);
					int ptop = Convert.ToInt32(psource.Attributes["top"].Value);
					int pbottom = Convert.ToInt32(psource.Attributes["top"].Value)+Convert.ToInt32(psource.Attributes["height"].Value);
					int cleft = Convert.ToInt32(pdest.Attributes["left"].Value);
					int cright = Convert.ToInt32(pdest.Attributes["left"].Value)+Convert.ToInt32(pdest.Attributes["width"].Value);
					int ctop = Convert.ToInt32(pdest.Attributes["top"].Value);
					int cbottom = Convert.ToInt32(pdest.Attributes["top"].Value)+Convert.ToInt32(pdest.Attributes["height"].Value);
					// When the parent box ends left of the child the line runs sideways: parent
					// 5..105 by 5..155 and child left 215 of equal height give start (107, 80),
					// end (213, 80), middle (160, 80).
					if(pright < cleft)
					{
						spx.Value = Convert.ToString(pright + 2);
						spy.Value = Convert.ToString((ptop + pbottom)/2);
						epx.Value = Convert.ToString(cleft - 2);
						epy.Value = Convert.ToString((ctop+cbottom)/2);
						mpx.Value = Convert.ToString((pright+cleft)/2);
						mpy.Value = Convert.ToString((ptop+pbottom+ctop+cbottom)/4);
					}
					else
					{
						spx.Value = Convert.ToString((pright+pleft)/2);
						spy.Value = Convert.ToString(pbottom + 2);
						epx.Value = Convert.ToString((cright+cleft)/2);
						epy.Value = Convert.ToString(ctop - 2);
						mpx.Value = Convert.ToString((pright+cleft)/2);
						mpy.Value = Convert.ToString((ptop+pbottom+ctop+cbottom)/4);
					}
					parentNode.AppendChild(relationNode);
				}
				else
					parentNode.AppendChild(positionInfo);
			}
		}

		/// <summary>
		/// Setting a new document replaces all layout; it must still have a region root for the
		/// Name, Caption and remove methods.
		/// </summary>
		public XmlDocument Info
		{
			get
			{
				return info;
			}
			set
			{
				info = value;
			}
		}

		/// <summary>
		/// Writes the root's name attribute as well; nothing is compared or marked modified.
		/// </summary>
		public string Name
		{
			get{return name;}
			set
			{
				name=value;
				XmlNode root = info.SelectSingleNode("/region");
				root.Attributes["name"].Value = value;
			}
		}

		public string Caption
		{
			get{return caption;}
			set
			{
				caption=value;
				XmlNode root = info.SelectSingleNode("/region");
				root.Attributes["caption"].Value = value;
			}
		}
		/// <summary>
		/// Changing Id leaves the root id attribute at the constructor's value.
		/// </summary>
		public string Id
		{
			get{return id;}
			set{id=value;}
		}			

		public override string ToString()
		{
			if(caption==null)
				return "";
			return caption;
		}
	}
}
