/*
 * Round-trips a search reply through protobuf-net. The reply holds one result with one event item
 * and one time interval. The test checks that the start time keeps its offset and weekday, and
 * that fields never set decode as null.
 */
using System;
using System.IO;
using de.dalmeren.vET2014A_LIGHT_MULTI;
using DateTimeOffset = System.DateTimeOffset;
using dordaFen.Meta;
using Xunit;

namespace dordaFen.Tests
{
    public class SearchReplyTests
    {
        [Fact]
        public void EventWithTimeIntervalDecodesAsSearchMultiReadsIt()
        {
            // The client's constructor registers the DateTimeOffset surrogate.
            new MetaApiClient();
            // A UTC offset of one hour makes it possible to check that the offset survives, not
            // just the instant.
            var start = new DateTimeOffset(2026, 12, 24, 18, 30, 0, TimeSpan.FromHours(1));
            var item = new Item { global_id = "e1", type = "Event", title = "Adventskonzert" };
            item.timeIntervals.Add(new TimeInterval { start = start, weekday = WeekDay.Thursday });
            var result = new Result { status = "OK", count = 1 };
            result.items.Add(item);
            var reply = new MultiResult { status = "OK", count = 1 };
            reply.results.Add(result);

            MultiResult decoded;
            using (var stream = new MemoryStream())
            {
                // Serialize and Deserialize are the only steps in the round trip, so anything lost
                // there shows in the checks below.
                ProtoBuf.Serializer.Serialize(stream, reply);
                stream.Position = 0;
                decoded = ProtoBuf.Serializer.Deserialize<MultiResult>(stream);
            }

            // The nested Assert.Single calls also check that the reply holds exactly one result
            // and one item.
            var interval = Assert.Single(Assert.Single(decoded.results).items).timeIntervals[0];
            Assert.Equal(start, interval.start);
            // DateTimeOffset equality compares only the instant, so the offset is checked
            // separately.
            Assert.Equal(TimeSpan.FromHours(1), interval.start.Value.Offset);
            Assert.Equal(WeekDay.Thursday, interval.weekday);
            // Fields that were never set must come back as null, not as default values.
            Assert.Null(interval.end);
            Assert.Null(interval.freq);
            Assert.Null(decoded.overallcount);
            Assert.Equal("Event", decoded.results[0].items[0].type);
        }
    }
}
