/*
 * Turns a deep-link URI string into a DeepLinkDto. The string is parsed as a Uri and its scheme is
 * checked. The host part becomes Alias, and each known query parameter is read by case-insensitive
 * name. Every failure, including a malformed URI or a wrong scheme, surfaces as
 * InvalidDeepLinkException carrying the original text.
 */
using System.Collections.Specialized;
using System.Web;
using AutoMapper;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Constants;

namespace WinClient.Core.Mappings.Converters
{
    internal class StringToDeepLinkDtoConverter : ITypeConverter<string, DeepLinkDto>
    {
        /// <summary>
        /// Parses a "quabelix:" link into raw string fields; nothing is checked for range here, as
        /// that is left to Validate.
        /// </summary>
        public DeepLinkDto Convert(string source, DeepLinkDto destination, ResolutionContext context)
        {
            destination ??= new DeepLinkDto();

            try
            {
                // new Uri throws UriFormatException on a relative or malformed string, and the
                // catch below wraps it.
                var protocolUri = new Uri(source);
                // The comparison is case-sensitive, but Uri keeps schemes lowercase, so "QUABELIX:"
                // links also pass.
                if (!protocolUri.Scheme.Equals(Protocols.Quabelix))
                {
                    throw new InvalidOperationException($"Unknown Protocol Scheme {protocolUri.Scheme}");
                }

                destination.Alias = ToAlias(protocolUri);
                destination.Pin = ToParamValue(nameof(DeepLinkDto.Pin).ToLowerInvariant(), protocolUri.Query);
                destination.DisplayName = ToParamValue("name", protocolUri.Query);
                destination.Role = ToParamValue(nameof(DeepLinkDto.Role).ToLowerInvariant(), protocolUri.Query);
                destination.MicrophoneMuted = ToParamValue("muteMicrophone", protocolUri.Query);
                destination.CameraMuted = ToParamValue("muteCamera", protocolUri.Query);
                destination.Bandwidth = ToParamValue(nameof(DeepLinkDto.Bandwidth).ToLowerInvariant(), protocolUri.Query);
                destination.CallTag = ToParamValue("calltag", protocolUri.Query);
            }
            catch (Exception ex)
            {
                throw new InvalidDeepLinkException(source, ex);
            }

            return destination;
        }

        private string ToAlias(Uri protocolUri)
        {
            return protocolUri
                .ToUnescapedAbsoluteUri()
                .Replace($"{protocolUri.Scheme}://", string.Empty, StringComparison.InvariantCulture)
                .Replace(Uri.UnescapeDataString(protocolUri.PathAndQuery), string.Empty, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Re-parses the whole query on each call; ParseQueryString also URL-decodes the values.
        /// Names match ignoring case, so "muteMicrophone" and "mutemicrophone" both hit. A repeated
        /// name comes back joined with commas, so "pin=1&amp;pin=2" gives "1,2". When no key
        /// matches, the lookup is made with a null key.
        /// </summary>
        private string ToParamValue(string paramName, string query)
        {
            NameValueCollection queryParameters = HttpUtility.ParseQueryString(query);
            var key = queryParameters.AllKeys.FirstOrDefault(key => key?
                .Equals(paramName, StringComparison.OrdinalIgnoreCase) ?? false)!;

            return queryParameters[key]!;
        }
    }
}
