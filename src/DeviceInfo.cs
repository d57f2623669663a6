namespace teamtalkclient
{
	/// <summary> Container class which contains information regarding a sound device.
	/// </summary>
	public class DeviceInfo
	{
		/// <summary>Constructor used when device information is accessed.  See also
		/// GetOutputDevice and GetInputDevice.
		/// </summary>
		public DeviceInfo(string szName, int nID, bool b3D)
		{
			// The values are stored exactly as passed. No check is made on the name, the ID or the
			// 3D flag.
			m_szName = szName;
			m_nID = nID;
			m_bSupports3D = b3D;
		}
		
		/// <summary>The name of the device.
		/// </summary>
		public string DeviceName
		{
			get { return m_szName;}
		}
		
		/// <summary>The ID of the device.
		/// </summary>
		public int DeviceID
		{
			get { return m_nID;}
		}

		/// <summary>Whether the device supports 3D sound.
		/// </summary>
		public bool Supports3D
		{
			get { return m_bSupports3D;}
		}
		
		/// <summary>
		/// The fields are set only in the constructor, so a DeviceInfo never changes after it is
		/// built.
		/// </summary>
		private string m_szName;
		private int m_nID;
		private bool m_bSupports3D;
	}
}
