using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// class Device
    /// </summary>
    public class TDevice_V1
    {
        /// <summary>
        /// Property DeviceName
        /// </summary>
        [StringLengthConstraint(150)]
        public string DeviceName { get; set; }
        /// <summary>
        /// Property ClassDescription
        /// </summary>
        [StringLengthConstraint(100)]
        public string ClassDescription { get; set; }
        /// <summary>
        /// Property DriverDate
        /// </summary>
        [StringLengthConstraint(50)]
        public string DriverDate { get; set; }
        /// <summary>
        /// Property DriverVersion
        /// </summary>
        [StringLengthConstraint(50)]

        public string DriverVersion { get; set; }
        /// <summary>
        /// Property DriverProvider
        /// </summary>
        [StringLengthConstraint(50)]
        public string DriverProvider { get; set; }
        /// <summary>
        /// Property HardwareID
        /// </summary>
        [StringLengthConstraint(250)]

        public string HardwareID { get; set; }
    }
}
