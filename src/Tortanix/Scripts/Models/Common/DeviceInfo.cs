/*
 * Plain holder of a device's name, model, operating system and memory size, all kept as strings.
 */
using System;

namespace Tortanix.Scripts.Models.Common
{
    public class DeviceInfo
    {
        public string DeviceName { get; set; }

        public string DeviceModel { get; set; }

        public string OperatingSystem { get; set; }

        public string DeviceSystemMemorySize { get; set; }
    }
}
