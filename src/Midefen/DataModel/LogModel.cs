/*
 * Holds one logged operation: where it happened (district and station, each as a numeric id plus a
 * name), who did it (user id, name and work number), and what was done, when and on which object.
 * Properties only pass values to and from private fields. Unset ints read 0, strings read null and
 * OperateTime reads DateTime.MinValue.
 */
using System;

namespace Midefen.DataModel
{
	public class LogModel
	{
		private int	m_DistrictId;
		private int	m_StationId;
		private string	m_District;
		private string	m_Station;
		private int	m_UserId;
		private string	m_ChinessName;
		private string	m_OperateName;
		private string	m_WorkNo;
		/// <summary>
		/// Despite the Id suffix this is a string, so it keeps text as assigned and is not compared
		/// numerically.
		/// </summary>
		private string	m_OperateTypeId;
		private DateTime	m_OperateTime;
		private string	m_ObjectName;
		private string	m_OperateContent;

	
		public LogModel()
		{
		}

	
		/// <summary>
		/// DistrictId and District are stored in separate fields, and setting one never updates the
		/// other.
		/// </summary>
		public int DistrictId
		{
			set{ m_DistrictId = value;}
			get{ return m_DistrictId;}
		}

	
		public int StationId
		{
			set{ m_StationId = value;}
			get{ return m_StationId;}
		}

	
		public string District
		{
			set{ m_District = value;}
			get{ return m_District;}
		}

	
		public string Station
		{
			set{ m_Station = value;}
			get{ return m_Station;}
		}

	
		public int UserId
		{
			set{ m_UserId = value;}
			get{ return m_UserId;}
		}

	
		public string ChinessName
		{
			set{ m_ChinessName = value;}
			get{ return m_ChinessName;}
		}

	
		public string OperateName
		{
			set{ m_OperateName = value;}
			get{ return m_OperateName;}
		}
	
		public string WorkNo
		{
			set{ m_WorkNo = value;}
			get{ return m_WorkNo;}
		}

	
		public string OperateTypeId
		{
			set{ m_OperateTypeId = value;}
			get{ return m_OperateTypeId;}
		}
	
		public DateTime OperateTime
		{
			set{ m_OperateTime = value;}
			get{ return m_OperateTime;}
		}

	
		public string ObjectName
		{
			set{ m_ObjectName = value;}
			get{ return m_ObjectName;}
		}

		public string OperateContent
		{
			set{ m_OperateContent = value;}
			get{ return m_OperateContent;}
		}
	}
}
