/*
 * Option enums for the zlib code: direction, flush level, stream format, strategy, deflate speed
 * and block result.
 */
namespace BestHTTP.Decompression.Zlib
{
	public enum CompressionMode
	{
		Compress,
		Decompress
	}
}
namespace BestHTTP.Decompression.Zlib
{
	public enum FlushType
	{
		None,
		Partial,
		Sync,
		Full,
		Finish
	}
}
namespace BestHTTP.Decompression.Zlib
{
	internal enum ZlibStreamFlavor
	{
		/// <summary>
		/// ZLIB starts at 1950, so DEFLATE is 1951 and GZIP 1952.
		/// </summary>
		ZLIB = 1950,
		DEFLATE,
		GZIP
	}
}
namespace BestHTTP.Decompression.Zlib
{
	public enum CompressionStrategy
	{
		Default,
		Filtered,
		HuffmanOnly
	}
}
namespace BestHTTP.Decompression.Zlib
{
	internal enum DeflateFlavor
	{
		Store,
		Fast,
		Slow
	}
}
namespace BestHTTP.Decompression.Zlib
{
	internal enum BlockState
	{
		NeedMore,
		BlockDone,
		FinishStarted,
		FinishDone
	}
}
