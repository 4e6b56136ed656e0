/*
 * Lets protobuf-net serialize DateTimeOffset as whole Unix seconds plus offset minutes.
 * Registration happens in the static constructor, so it applies only once this type has been
 * touched.
 */
using System;

namespace dordaFen.Meta
{
	#region MetaSurrogate
	[ProtoBuf.ProtoContract]
	public class DateTimeOffsetSurrogate
	{
		private static DateTime EPOCH_DT = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private static DateTimeOffset EPOCH_DTO = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);

		[ProtoBuf.ProtoMember(1)]
		public long UnixTimestamp { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public short OffsetMinutes { get; set; }

		public static implicit operator DateTimeOffsetSurrogate(DateTimeOffset value)
		{
			return new DateTimeOffsetSurrogate()
			{
				UnixTimestamp = (long)(value - EPOCH_DTO).TotalSeconds,
				OffsetMinutes = (short)value.Offset.TotalMinutes,
			};
		}

		public static implicit operator DateTimeOffset(DateTimeOffsetSurrogate value)
		{
			return EPOCH_DTO.AddSeconds(value.UnixTimestamp).ToOffset(TimeSpan.FromMinutes(value.OffsetMinutes));
		}

		static DateTimeOffsetSurrogate()
		{
			ProtoBuf.Meta.RuntimeTypeModel.Default.Add(typeof(DateTimeOffset), false).SetSurrogate(typeof(DateTimeOffsetSurrogate));
		}
	}
	#endregion
}
