/*
 * Holds radar gun settings: the model and its list of choices, serial-port parameters (baud rate,
 * bit length, stop bit, parity, delimiter, buffer size, receive timeout), the speed unit, own and
 * target speed values, the connection state and the speed-based camera selection. Every property
 * passes its value through unchanged except Delimiter, which never returns null.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false) )]
	public class RadarGunInfo
    {
        private string model;
        /// <summary>
        /// The serial values are plain ints with no check for allowed rates or bit counts.
        /// </summary>
        private int baudRate;
        private int bitLength;
        private int stopBit;
        /// <summary>
        /// Backs the Parity property.
        /// </summary>
        private SerialParity perity;
        private string delimiter;
        private int bufferSize;
        private int receiveTimeout;
        private SpeedUnit unit;
        private int ownSpeed;
        private int targetSpeed;
        /// <summary>
        /// Backs the Connect property.
        /// </summary>
        private ConnectState raderConnect;
        private CameraSelectionBySpeed cameraSelection;
        /// <summary>
        /// Starts as null and is never compared with Model, so Model can hold a name that is not in
        /// ModelList.
        /// </summary>
        private string[] modelList;

        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        public string[] ModelList
        {
            get { return modelList; }
            set { modelList = value; }
        }

        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public int BitLength
        {
            get { return bitLength; }
            set { bitLength = value; }
        }

        public int StopBit
        {
            get { return stopBit; }
            set { stopBit = value; }
        }

        public SerialParity Parity
        {
            get { return perity; }
            set { perity = value; }
        }

        public string Delimiter
        {
            // The field starts null, so the getter falls back to an empty string. Together with
            // the setter mapping null to "", this means Delimiter never yields null.
            get { return delimiter ?? string.Empty; }
            set { delimiter = (value == null) ? "" : value; }
        }

        public int BufferSize
        {
            get { return bufferSize; }
            set { bufferSize = value; }
        }

        public int ReceiveTimeout
        {
            get { return receiveTimeout; }
            set { receiveTimeout = value; }
        }

        public SpeedUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public int TargetSpeed
        {
            get { return targetSpeed; }
            set { targetSpeed = value; }
        }

        public int OwnSpeed
        {
            get { return ownSpeed; }
            set { ownSpeed = value; }
        }


        public ConnectState Connect
        {
            get { return raderConnect; }
            set { raderConnect = value; }
        }

        public CameraSelectionBySpeed CameraSelection
        {
            get { return cameraSelection; }
            set { cameraSelection = value; }
        }
    }
}
