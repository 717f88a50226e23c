/*
 * Holds the host, database name, port and database type of a connection. It can list the non-empty
 * ones as labelled pairs for display, and it compares two instances field by field. Equals and
 * GetHashCode are written to agree, so instances can serve as dictionary keys or set members.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Model.Data.DataLineage;

public class ConnectionDetails
{
    public string Host { get; set; }
    public string DatabaseName { get; set; }
    public string Port { get; set; }
    public string DatabaseType { get; set; }

    public ConnectionDetails()
    {
    }

    /// <summary>
    /// Port and type are optional and stay null when omitted; for example, ("srv1", "Sales") yields
    /// Host "srv1" and DatabaseName "Sales" with no port.
    /// </summary>
    public ConnectionDetails(string host, string databaseName, string port = null, string databaseType = null)
    {
        Host = host;
        DatabaseName = databaseName;
        Port = port;
        DatabaseType = databaseType;
    }

    /// <summary>
    /// Builds a new dictionary on each call, adding only fields that are neither null nor empty,
    /// with human-readable labels as keys. With Host "srv1", DatabaseName "Sales" and Port null,
    /// the result is {"Host": "srv1", "Database name": "Sales"}.
    /// </summary>
    public Dictionary<string, string> GetProperties()
    {
        Dictionary<string, string> properties = new Dictionary<string, string>();
        if (!string.IsNullOrEmpty(Host))
        {
            properties.Add("Host", Host);
        }

        if (!string.IsNullOrEmpty(DatabaseName))
        {
            properties.Add("Database name", DatabaseName);
        }

        if (!string.IsNullOrEmpty(Port))
        {
            properties.Add("Port", Port);
        }

        if (!string.IsNullOrEmpty(DatabaseType))
        {
            properties.Add("Database type", DatabaseType);
        }

        return properties;
    }

    /// <summary>
    /// Any object that is not a ConnectionDetails, including null, is unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!(obj is ConnectionDetails other))
        {
            return false;
        }

        // Host, database name and type ignore case, so "SRV1" equals "srv1". Port must match
        // exactly. Two null fields count as equal.
        return string.Equals(Host, other.Host, StringComparison.OrdinalIgnoreCase) &&
               string.Equals(DatabaseName, other.DatabaseName, StringComparison.OrdinalIgnoreCase) &&
               string.Equals(Port, other.Port, StringComparison.Ordinal) &&
               string.Equals(DatabaseType, other.DatabaseType, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Uses a case-insensitive hash for every field, so strings that Equals treats as equal always
    /// give the same hash. The exact Port comparison still separates instances that share a hash.
    /// </summary>
    public override int GetHashCode()
    {
        int hostHash = (Host == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Host));
        int databaseNameHash = (DatabaseName == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(DatabaseName));
        int portHash = (Port == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Port));
        int databaseTypeHash = (DatabaseType == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(DatabaseType));

        // XOR combines the four hashes; a null field adds 0 and leaves the others unchanged.
        return hostHash ^ databaseNameHash ^ portHash ^ databaseTypeHash;
    }
}
