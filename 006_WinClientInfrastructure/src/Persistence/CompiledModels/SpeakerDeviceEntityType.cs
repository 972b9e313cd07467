/*
 * Registers SpeakerDevice as a derived entity in EF Core's runtime model that adds no properties
 * of its own and shares the Devices table with the base type passed in.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using WinClient.Domain.Entities;

#pragma warning disable 219, 612, 618
#nullable disable

namespace WinClient.Infrastructure.Persistence.CompiledModels
{
    internal class SpeakerDeviceEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // Rows in Devices whose Type column holds "Speaker" are materialized as SpeakerDevice,
            // and saving a SpeakerDevice writes "Speaker" into that column.
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.SpeakerDevice",
                typeof(SpeakerDevice),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Speaker");

            return runtimeEntityType;
        }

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
