using System;
using System.Linq;
using System.ServiceModel;

namespace GarmeZo
{
/// <summary>
/// IService1 offers the implementation of the service that will be 
/// hosted by Cw Service
/// </summary>
[ServiceContract]
public interface IService1
{
    #region Test Functions
    /// <summary>
    /// Returns the first and last ID of the requested list, separated by '+'
    /// </summary>
    [OperationContract]
    string GetData(string value);

    /// <summary>
    /// Test function. To verify the WCF connection
    /// </summary>
    [OperationContract]
    CompositeType GetDataUsingDataContract(CompositeType composite);
    #endregion

    #region CW Agent Implementations
    /// <summary>
    /// Implementation of USB/Policy/BLock Manning notification data processing
    /// </summary>
    /// <param name="sMAC">MAC of the computer sending notification.</param>
    /// <returns>A string containing the success or failure of the operation</returns>
    [OperationContract]
    string ProcessUpload(string sMAC);
    #endregion  

    /// <summary>
    /// This function manages the guid and license data received from the KG server
    /// </summary>
    /// <param name="LicenseInfo">string, sent from the KG server.</param>
    /// <param name="sType">Type of the data. 1- Guid, 2- License</param>
    /// <returns>string True or false based on the database operation depending on the type of data</returns>
    [OperationContract]
    string AddInfo(string LicenseInfo, short sType);

    [OperationContract]
    string GetComputerDetails(string sgroupID);

    /// <summary>
    /// Implementation of function to get Black and Whitelist URLs in bulk.
    /// </summary>
    /// <param name="sGroupID">Start and end ID of the range to fetch</param>
    [OperationContract]
    string[] GetBlackWhite_Bulk(string sGroupID,short sIsBlack, short sparam);

    [OperationContract]
    string PingAndGetPolicyStatus();

    [OperationContract]
    string UpdateDetails(string[] sDetails);

}
}
