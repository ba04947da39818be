using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using HISClinic.Common.DataModel;
using Xunit;

namespace HISClinic.Tests
{
    public class UsersTests
    {
        static Users NewUsers()
        {
            Users users = new Users();
            users.t_User.Addt_UserRow("E001", "Ann Lee", "D01", 2, "Surgery", "Doctor", "J1", "Ward", "Main");
            users.t_User.Addt_UserRow("E002", "Bo Chen", "D02", 3, "Pharmacy", "Nurse", "J2", "Desk", "Annex");
            users.t_Gzgw.Addt_GzgwRow("M10", "Reports");
            return users;
        }

        [Fact]
        public void AddedRowsAreFoundByKey()
        {
            Users users = NewUsers();
            Users.t_UserRow user = users.t_User.FindBysEmployeeCode("E002");
            Assert.Equal("Bo Chen", user.sEmployeeName);
            // sRoleID is a short.
            Assert.Equal((short)3, user.sRoleID);
            Assert.Equal("Reports", users.t_Gzgw.FindBymenuid("M10").menulb);
            Assert.Null(users.t_User.FindBysEmployeeCode("E404"));
        }

        [Fact]
        public void SecondRowWithSameEmployeeCodeIsRefused()
        {
            Users users = NewUsers();
            // sEmployeeCode is the key, so a duplicate throws and the row is not added. The count
            // stays at 2.
            Assert.Throws<ConstraintException>(() =>
                users.t_User.Addt_UserRow("E001", "Other", "D09", 1, "X", "Y", "Z", "W", "V"));
            Assert.Equal(2, users.t_User.Count);
        }

        [Fact]
        public void DataSetRoundTripsThroughXml()
        {
            StringWriter xml = new StringWriter();
            // Writes the schema along with the rows.
            NewUsers().WriteXml(xml, XmlWriteMode.WriteSchema);
            Users copy = new Users();
            copy.ReadXml(new StringReader(xml.ToString()));
            Assert.Equal(2, copy.t_User.Count);
            Assert.Equal("Pharmacy", copy.t_User.FindBysEmployeeCode("E002").sDeptName);
            Assert.Equal("Reports", copy.t_Gzgw.FindBymenuid("M10").menulb);
        }

        [Fact]
        public void DataSetRoundTripsThroughSerialization()
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, NewUsers());
            // Serialize leaves the stream at its end, and Deserialize would read nothing from
            // there.
            stream.Position = 0;
            Users copy = (Users)new BinaryFormatter().Deserialize(stream);
            Assert.Equal("Surgery", copy.t_User.FindBysEmployeeCode("E001").sDeptName);
            Assert.Equal("Reports", copy.t_Gzgw.FindBymenuid("M10").menulb);
        }
    }
}
