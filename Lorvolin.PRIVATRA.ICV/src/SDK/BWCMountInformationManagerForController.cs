namespace Lorvolin.PRIVATRA.ICV.SDK
{
    using Lorvolin.PRIVATRA.ICV.SDK.Common;
    using System.Collections.Generic;

    /// <summary>
    /// The manager of BWC mount information
    /// </summary>
    public class BWCMountInformationManagerForController
    {
        /// <summary>
        /// The container of BWC's information
        /// </summary>
        private Dictionary<string, BWCInfo> bwcDictionary;

        /// <summary>
        /// The manager instance
        /// </summary>
        private static BWCMountInformationManagerForController manager;

        /// <summary>
        /// Initializes a new instance of the BWCMountInformationManager class
        /// </summary>
        BWCMountInformationManagerForController()
        {
            // This dictionary is keyed by serial and holds the controller-side BWCInfo. It is
            // separate from the BWCInfo4BEC list kept by BWCMountInformationManager.
            this.bwcDictionary = new Dictionary<string, BWCInfo>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mount thread pauses
        /// </summary>
        public bool IsMountThreadPause { get; set; }

        /// <summary>
        /// Gets the singleton of class BWCMountInformationManager
        /// </summary>
        /// <returns>The manager singleton</returns>
        public static BWCMountInformationManagerForController GetInstance()
        {
            // There is no lock here. A concurrent first call can create more than one instance.
            if (manager == null)
            {
                manager = new BWCMountInformationManagerForController();
            }

            return manager;
        }

        /// <summary>
        /// Clears all items
        /// </summary>
        public void Clear()
        {
            // All members lock on the instance itself, so outside code that locks this object also
            // blocks them.
            lock (this)
            {
                this.bwcDictionary.Clear();
            }
        }

        /// <summary>
        /// Determines whether the specified serial exists
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        /// <returns>True contains, or false</returns>
        public bool IsContains(string serial)
        {
            lock (this)
            {
                return this.bwcDictionary.ContainsKey(serial);
            }
        }

        /// <summary>
        /// Puts the specified information with the specified serial
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        /// <param name="info">The BWC information</param>
        public void Put(string serial, BWCInfo info)
        {
            lock (this)
            {
                // Removing and then adding replaces an existing entry. Add alone would throw on a
                // duplicate serial.
                if (this.bwcDictionary.ContainsKey(serial))
                {
                    this.bwcDictionary.Remove(serial);
                }
                this.bwcDictionary.Add(serial, info);
            }            
        }

        /// <summary>
        /// Gets the information of the specified serial
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        /// <returns>The BWC information of the specified serial</returns>
        public BWCInfo GetRowInfo(string serial)
        {
            // This read throws KeyNotFoundException for an unknown serial.
            lock (this)
            {
                return this.bwcDictionary[serial];
            }
        }

        /// <summary>
        /// Removes the specified serial
        /// </summary>
        /// <param name="serial">The serial number of BWC</param>
        public void Remove(string serial)
        {
            lock (this)
            {
                // Removing an absent serial does nothing. Dictionary.Remove just returns false.
                this.bwcDictionary.Remove(serial);
            }
        }

        /// <summary>
        /// Gets all information
        /// </summary>
        /// <param name="isCloning">True The returned information is clone</param>
        /// <returns>All information of BWCs</returns>
        public List<BWCInfo> GetAllInfo(bool isCloning)
        {
            lock (this)
            {
                // Copies all BWC information
                List<BWCInfo> returnList = new List<BWCInfo>(this.bwcDictionary.Values);

                // Without cloning, the returned items are the stored objects, so changes to them
                // change the stored state.
                if (!isCloning)
                {
                    return returnList;
                }

                List<BWCInfo> clonedBwcInfoList = new List<BWCInfo>();
                foreach (BWCInfo bwcInfo in returnList)
                {
                    // The clones come from BWCInfo.Clone. How deep they go depends on that method.
                    clonedBwcInfoList.Add((BWCInfo)bwcInfo.Clone());
                }

                return clonedBwcInfoList;
            }
        }        
    }
}
