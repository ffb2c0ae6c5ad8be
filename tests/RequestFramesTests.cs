/*
 * Checks the byte-level frame helpers. The handshake service builds a fixed request frame from a
 * password and judges the device's reply frame, and the checksum helper's value and its check are
 * traced on a small payload.
 */
using System.Collections.Generic;
using Phoenix.Application.Utils;
using Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService;
using Xunit;

namespace Phoenix.Tests
{
    public class RequestFramesTests
    {
        [Fact]
        public void Handshake_frame_carries_the_password_digits_and_a_reply_frame_is_checked()
        {
            var service = new DEABuildHandshakeRequestService();

            var request = service.BuildRequest("1234");

            Assert.Equal(new byte[] { 0x5A, 0x05, 0x00, 0x42, 0x01, 0x02, 0x03, 0x04, 0xB4, 0xFF, 0xA5 }, request.Item1);
            // The second tuple item is the reply length the caller must read, which matches the
            // 26-byte reply frames built below.
            Assert.Equal(26, request.Item2);

            var accepted = new byte[26];
            accepted[0] = 0x5A; accepted[1] = 0x15; accepted[2] = 0x42; accepted[25] = 0xA5;
            accepted[23] = 0xBE; accepted[24] = 0xFF;
            Assert.True(service.IsHandshakeAccessValid(ref accepted));

            var refused = (byte[])accepted.Clone();
            refused[3] = 0x01; refused[23] = 0xBD;
            // A reply that differs in byte 3 and byte 23 is refused, and so is one that differs in
            // byte 23 alone.
            Assert.False(service.IsHandshakeAccessValid(ref refused));

            var corrupted = (byte[])accepted.Clone();
            corrupted[23] = 0x00;
            Assert.False(service.IsHandshakeAccessValid(ref corrupted));
        }

        [Fact]
        public void Checksum_is_the_twos_complement_of_the_16_bit_sum()
        {
            var payload = new List<byte> { 0xFF, 0xFF, 0x02 };

            ushort checksum = CheckSumUtils.Compute(payload);

            // 0xFF + 0xFF + 0x02 sums to 0x0200, and 0x10000 - 0x0200 gives 0xFE00; a checksum one
            // higher fails the check.
            Assert.Equal(0xFE00, checksum);
            Assert.True(CheckSumUtils.IsValid(payload, checksum));
            Assert.False(CheckSumUtils.IsValid(payload, checksum + 1));
        }
    }
}
