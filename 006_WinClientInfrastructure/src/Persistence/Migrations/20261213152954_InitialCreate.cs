/*
 * Creates the initial SQLite schema: three single-table hierarchies (Conferences, Devices, Calls),
 * two key/value tables (Settings, SecureSettings), and then their indexes. Up creates Calls last
 * because its foreign key references Conferences, and Down drops the tables in reverse dependency
 * order, Calls first and Conferences last. Dates are stored as TEXT, and bools and unsigned ints
 * as INTEGER.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace WinClient.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Conferences holds every conference kind in one table. Alias and Server are the owned
            // address columns, at most 50 characters each, and Type holds the discriminator. The
            // Sqlite:Autoincrement annotation makes SQLite use AUTOINCREMENT for Id, so ids of
            // deleted rows are not handed out again.
            migrationBuilder.CreateTable(
                name: "Conferences",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Alias = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Server = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    Starred = table.Column<bool>(type: "INTEGER", nullable: false),
                    Type = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    LastModifiedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeletedAt = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Conferences", x => x.Id);
                });

            // Devices holds cameras, microphones and speakers. State is the enum name as text, and
            // Uid, though unsigned in code, is an INTEGER column made unique by IX_Devices_Uid
            // below.
            migrationBuilder.CreateTable(
                name: "Devices",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Uid = table.Column<uint>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    State = table.Column<string>(type: "TEXT", nullable: false),
                    Selected = table.Column<bool>(type: "INTEGER", nullable: false),
                    Default = table.Column<bool>(type: "INTEGER", nullable: false),
                    Type = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    LastModifiedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeletedAt = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Devices", x => x.Id);
                });

            // SecureSettings and Settings share the same shape: a TEXT Key as primary key and a
            // required TEXT Value, so saving a second row with an existing key fails.
            migrationBuilder.CreateTable(
                name: "SecureSettings",
                columns: table => new
                {
                    Key = table.Column<string>(type: "TEXT", nullable: false),
                    Value = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SecureSettings", x => x.Key);
                });

            migrationBuilder.CreateTable(
                name: "Settings",
                columns: table => new
                {
                    Key = table.Column<string>(type: "TEXT", nullable: false),
                    Value = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Settings", x => x.Key);
                });

            // Calls comes after Conferences because of its foreign key. StartedAt, EndedAt and
            // MissedAt are nullable, since rows of one call kind leave the other kind's columns
            // empty, and Type is capped at 8 characters.
            migrationBuilder.CreateTable(
                name: "Calls",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    ConferenceId = table.Column<long>(type: "INTEGER", nullable: false),
                    Type = table.Column<string>(type: "TEXT", maxLength: 8, nullable: false),
                    StartedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EndedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    MissedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    LastModifiedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeletedAt = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Calls", x => x.Id);
                    // Deleting a conference row cascades to its calls, and a call's ConferenceId
                    // must name an existing conference.
                    table.ForeignKey(
                        name: "FK_Calls_Conferences_ConferenceId",
                        column: x => x.ConferenceId,
                        principalTable: "Conferences",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // A plain, non-unique index on ConferenceId speeds up finding a conference's calls,
            // which a cascading delete also searches for.
            migrationBuilder.CreateIndex(
                name: "IX_Calls_ConferenceId",
                table: "Calls",
                column: "ConferenceId");

            // The index is unique across the whole Devices table, so no two devices of any kind
            // can share a Uid.
            migrationBuilder.CreateIndex(
                name: "IX_Devices_Uid",
                table: "Devices",
                column: "Uid",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Calls is dropped first because its foreign key references Conferences.
            migrationBuilder.DropTable(
                name: "Calls");

            migrationBuilder.DropTable(
                name: "Devices");

            // The settings tables have no relations, so their place in the drop order does not
            // matter.
            migrationBuilder.DropTable(
                name: "SecureSettings");

            migrationBuilder.DropTable(
                name: "Settings");

            // Conferences goes last, once no remaining table references it.
            migrationBuilder.DropTable(
                name: "Conferences");
        }
    }
}
