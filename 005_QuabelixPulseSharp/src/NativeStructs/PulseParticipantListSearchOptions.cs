using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// A structure defining the options when making a search request.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseParticipantListSearchOptions
{
	/// <summary>
	/// A bit mask to describe which properties to search within.
	/// </summary>
	internal PulseParticipantListSearchTypeMask search_mask;

	/// <summary>
	/// Whether to perform match-sensitive matching of the participants.
	/// </summary>
	internal bool match_case;

	/// <summary>
	/// What type of fuzzy search to use when searching for participants.
	/// </summary>
	internal PulseParticipantListFuzzySearchType fuzzy_search_type;

	/// <summary>
	/// Sets the maximum results to retrieve from a search. This can be used to conserve memory resources when searching large conferences where only the first _n_ results are interesting. Default value is 0 (unlimited).
	/// </summary>
	/// <remarks>
	/// The maximum results have no effect if sorting is not opted applied with this API.
	/// </remarks>
	internal uint max_results;

	/// <summary>
	/// Configure sorting rules when searching.
	/// </summary>
	/// <remarks>
	/// This allows for the library to not only find, but also sort all matches.
	/// </remarks>
	internal PulseParticipantListSortingConfig order;
}
