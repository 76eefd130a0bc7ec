/// <summary>
/// HasSymbolAndMatch equals HasSymbol plus HasMatch as bits (1 | 2 = 3).
/// </summary>
internal enum MatchState
{
	HasSymbol = 1,
	HasMatch = 2,
	HasSymbolAndMatch = 3
}
