/*
 * Key-value contract whose properties XmlSerializer writes as XML attributes.
 */
using System.Xml.Serialization;

namespace WinClient.Domain.Markups;

public interface IKeyValuePair
{
    [XmlAttribute]
    string? Key { get; set; }

    [XmlAttribute]
    string? Value { get; set; }
}
