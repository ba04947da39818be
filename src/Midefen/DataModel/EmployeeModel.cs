/*
 * Holds one employee record together with the department it belongs to, as a plain container. The
 * parameterless constructor sets nothing, and each property only reads or writes its own private
 * field, with no checks or side effects. Until they are set, int and byte fields read 0, strings
 * read null and JobTime reads DateTime.MinValue.
 */
using System;

namespace Midefen.DataModel
{
	public class EmployeeModel
	{
		private int	m_UserId;
		private string	m_LoginName;
		private string	m_ChineseName;
		private string	m_WorkNo;
		/// <summary>
		/// ICCardNo is an int while WorkNo is a string, so a card number cannot keep leading zeros
		/// and must fit in the Int32 range.
		/// </summary>
		private int	m_ICCardNo;
		private byte	m_Operation;
		private string	m_Sex;
		/// <summary>
		/// A byte limits Age to 0 to 255. Assigning an int needs an explicit cast, which in an
		/// unchecked context wraps, so 300 becomes 44.
		/// </summary>
		private byte	m_Age;
		private string	m_Job;
		private DateTime	m_JobTime;
		private string	m_Address;
		private string	m_TelOffice;
		private string	m_TelHome;
		private string	m_Mobile;
		private string	m_Email;
		private string	m_Remark;
		private string	m_Password;
		/// <summary>
		/// The department fields are independent of each other. Changing DepartmentId leaves
		/// DepartmentName, Location and DeptRemark as they were, so callers must keep them
		/// consistent.
		/// </summary>
		private int	m_DepartmentId;
		private string	m_DepartmentName;
		private string	m_Location;
		private string	m_DeptRemark;

	
		public EmployeeModel()
		{
		}

	
		public int UserId
		{
			set{ m_UserId = value;}
			get{ return m_UserId;}
		}

	
		public string LoginName
		{
			set{ m_LoginName = value;}
			get{ return m_LoginName;}
		}

	
		public string ChineseName
		{
			set{ m_ChineseName = value;}
			get{ return m_ChineseName;}
		}
	
		public string WorkNo
		{
			set{ m_WorkNo = value;}
			get{ return m_WorkNo;}
		}

	
		public int ICCardNo
		{
			set{ m_ICCardNo = value;}
			get{ return m_ICCardNo;}
		}

	
		public byte Operation
		{
			set{ m_Operation = value;}
			get{ return m_Operation;}
		}

	
		public string Sex
		{
			set{ m_Sex = value;}
			get{ return m_Sex;}
		}

	
		public byte Age
		{
			set{ m_Age = value;}
			get{ return m_Age;}
		}
	
		public string Job
		{
			set{ m_Job = value;}
			get{ return m_Job;}
		}

	
		public DateTime JobTime
		{
			set{ m_JobTime = value;}
			get{ return m_JobTime;}
		}

	
		public string Address
		{
			set{ m_Address = value;}
			get{ return m_Address;}
		}

	
		public string TelOffice
		{
			set{ m_TelOffice = value;}
			get{ return m_TelOffice;}
		}

	
		public string TelHome
		{
			set{ m_TelHome = value;}
			get{ return m_TelHome;}
		}
	
		public string Mobile
		{
			set{ m_Mobile = value;}
			get{ return m_Mobile;}
		}

	
		public string Email
		{
			set{ m_Email = value;}
			get{ return m_Email;}
		}

	
		public string Remark
		{
			set{ m_Remark = value;}
			get{ return m_Remark;}
		}

	
		public int DepartmentId
		{
			set{ m_DepartmentId = value;}
			get{ return m_DepartmentId;}
		}

	
		public string DepartmentName
		{
			set{ m_DepartmentName = value;}
			get{ return m_DepartmentName;}
		}

	
		public string Location
		{
			set{ m_Location = value;}
			get{ return m_Location;}
		}
	
		public string DeptRemark
		{
			set{ m_DeptRemark = value;}
			get{ return m_DeptRemark;}
		}

	
		/// <summary>
		/// The setter stores the string exactly as given, and nothing in this class changes it.
		/// </summary>
		public string Password
		{
			set{ m_Password = value;}
			get{ return m_Password;}
		}

	}
}
