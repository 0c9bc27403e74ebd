/*
 * Builds readable text describing the device's current internet connection profile from the
 * Windows connectivity API. GetConncetionProfiles fetches the profile and hands it to
 * GetConnectionProfile, which formats the profile name and connectivity level. Any exception
 * during the lookup or formatting is logged, and an empty string is returned instead.
 */
using System;
using Windows.Networking.Connectivity;
using FenneTor.Util;
using Logger;

namespace FenneTor.Util
{
    sealed class NetworkProfileReader
    {
        /// <summary>
        /// gets the description of the internet connection profile
        /// </summary>
        /// <returns>A readable description of the profile</returns>
        public String GetConncetionProfiles()
        {
            // Starts empty, so a failure in the lookup or formatting returns "" rather than null
            // or a partial text.
            String ConectionProfile = String.Empty; try
            {
                var profile = NetworkInformation.GetInternetConnectionProfile();

                ConectionProfile = GetConnectionProfile(profile);
            }

            catch (Exception e)
            {
                Logs.WriteLine(PriorityEnum.NOTFORMAT.GetHashCode(), "Couldn't get Profile information. Exception" + e);
            }
            return ConectionProfile;
        }

        public string GetConnectionProfile(ConnectionProfile connectionProfile)
        {
            string retValue = string.Empty;
            // A null profile means no internet connection profile is present, so the fixed "No
            // Internet Access" text is returned instead of a name and level.
            if (null != connectionProfile)
            {
                retValue = "Profile Name: " + connectionProfile.ProfileName + "\n";
                // Each known level appends one line; a level outside these four adds nothing,
                // leaving only the name line.
                switch (connectionProfile.GetNetworkConnectivityLevel())
                {
                    case NetworkConnectivityLevel.None:
                        retValue += "Connectivity Level: None\n";
                        break;
                    case NetworkConnectivityLevel.LocalAccess:
                        retValue += "Connectivity Level: Local Access\n";
                        break;
                    case NetworkConnectivityLevel.ConstrainedInternetAccess:
                        retValue += "Connectivity Level: Constrained Internet Access\n";
                        break;
                    case NetworkConnectivityLevel.InternetAccess:
                        retValue += "Connectivity Level: Internet Access\n";
                        break;
                }
            }
            else
            {
                retValue = "No Internet Access";
            }
            return retValue;
        }
    }
}
