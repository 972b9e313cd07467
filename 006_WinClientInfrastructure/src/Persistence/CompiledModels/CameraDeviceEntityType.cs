/*
 * Registers CameraDevice in EF Core's runtime model as a subtype of a base device type passed to
 * Create, adding no columns of its own. CreateAnnotations maps it to the Devices table, which it
 * shares with that base.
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
    /// CameraDevice declares no columns of its own; rows of Devices with Type "Camera".
    /// </summary>
    internal class CameraDeviceEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // Only the discriminator value "Camera" sets these rows apart; every other column
            // comes from the base entity type, which must be created first.
            var runtimeEntityType = model.AddEntityType(
                "WinClient.Domain.Entities.CameraDevice",
                typeof(CameraDevice),
                baseEntityType,
                discriminatorProperty: "Type",
                discriminatorValue: "Camera");

            return runtimeEntityType;
        }

        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // This must match the base type's table, because subtypes in one hierarchy share a
            // single table.
            runtimeEntityType.AddAnnotation("Relational:TableName", "Devices");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
