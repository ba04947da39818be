/*
 * Carries the same operation fields as LogModel and adds a device level, DeviceId and Device,
 * below district and station. Each property only reads or writes its own private field, with no
 * validation. Unset ints read 0, strings read null and OperateTime reads DateTime.MinValue.
 */
using System;

namespace Midefen.DataModel
{
	public class OperateModel
	{
		private int	m_DistrictId;
		private int	m_StationId;
		private int	m_DeviceId;
		private string	m_District;
		private string	m_Station;
		private string	m_Device;
		private int	m_UserId;
		private string	m_ChinessName;
		private string	m_OperateName;
		private string	m_WorkNo;
		private string	m_OperateTypeId;
		private DateTime	m_OperateTime;
		private string	m_ObjectName;
		private string	m_OperateContent;

	
		public OperateModel()
		{
		}

	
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

	
		/// <summary>
		/// As with district and station, the numeric DeviceId and the Device name are kept in
		/// separate fields, and this class never keeps them in step.
		/// </summary>
		public int DeviceId
		{
			set{ m_DeviceId = value;}
			get{ return m_DeviceId;}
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

	
		public string Device
		{
			set{ m_Device = value;}
			get{ return m_Device;}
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

	
		/// <summary>
		/// This is a string rather than a number, so the value is kept as text exactly as assigned.
		/// </summary>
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
