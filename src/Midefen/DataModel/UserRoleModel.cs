/*
 * Pairs a user id with one role type id. Both read 0 until they are set.
 */
namespace Midefen.DataModel
{
	public class UserRoleModel
	{
		private int	m_UserId;
		private short	m_RoleTypeId;

		public UserRoleModel()
		{
		}

	
		public int UserId
		{
			set{ m_UserId = value;}
			get{ return m_UserId;}
		}

	
		public short RoleTypeId
		{
			set{ m_RoleTypeId = value;}
			get{ return m_RoleTypeId;}
		}
	}
}
