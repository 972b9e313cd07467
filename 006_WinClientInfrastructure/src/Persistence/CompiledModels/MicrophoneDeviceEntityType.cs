/*
 * Registers MicrophoneDevice as a derived type of Device. It declares no properties or keys, so
 * its rows use the Device columns, primary key and Uid index. Create needs the Device entity type
 * passed in as its base.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore.Metadata;
using WinClient.Domain.Entities;

#pragma warning disable 219, 612, 618
#nullable disable

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    /// <summary>
    /// MicrophoneDevice declares no columns of its own; rows of Devices with Type "Microphone".
    /// </summary>
    internal class MicrophoneDeviceEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // A Devices row whose Type holds "Microphone" loads as a MicrophoneDevice, and a newly
            // added one gets that value.
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.MicrophoneDevice",
                typeof(MicrophoneDevice),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Microphone");

            return runtimeEntityType;
        }

        /// <summary>
        /// There is no MappingStrategy here; the table-per-hierarchy strategy comes from the Device
        /// root.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            runtimeEntityType.AddAnnotation("Relational:TableName", "Devices");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
