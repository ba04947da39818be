/*
 * Declares DemarcateEnergyConfig, a ConfigBase subclass that adds no members.
 */
using CommonTool;

namespace DataModel
{
    public class DemarcateEnergyConfig:ConfigBase
    { 
     
    }
}
