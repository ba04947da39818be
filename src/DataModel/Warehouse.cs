/*
 * Named warehouse record whose Name reads and writes one attribute; ToString shows that Name, or
 * the descriptor's name when Name is empty, so an unnamed warehouse still displays a label.
 */
using Kernel.Data;

namespace DataModel
{
    [Kernel.RealisationOf( "Warehouse" )]
    public class Warehouse : DMObject
    {
        #region Properties

        public string Name
        {
            get
            {
                return GetAsString(DMConstants.attWarehouse_Name);
            }
            set
            {
                SetValue(DMConstants.attWarehouse_Name, value);
            }
        }

        #endregion Properties

        public override string ToString()
        {
            if (Name.Length > 0)
                return Name;
            else
                return Descriptor.Name;
        }

        #region Constructors

        public Warehouse(DMObjectList aList)
            : base(aList)
        {
        }

        #endregion Constructors
    }
}
