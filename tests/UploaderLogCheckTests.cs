using System.Collections.Generic;
using Phoenix.Uploader.Application.UseCases.DEA;
using Xunit;

namespace Phoenix.Tests
{
    public class UploaderLogCheckTests
    {
        // SYSTEM_ON at 1700000000000 ms, as the device writes it.
        static readonly byte[] Frame = { 0x5A, 0x01, 0x10, 0x00, 0x68, 0xE5, 0xCF, 0x8B, 0x01, 0x00, 0x00, 0x00, 0x48, 0xFD, 0xA5 };

        [Fact]
        public void A_dea_log_is_found_only_where_a_whole_frame_stands()
        {
            var validator = new DEAValidateLogUseCase();

            var valid = new List<byte>(Frame);
            Assert.True(validator.WasLogFound(ref valid));

            var badTail = new List<byte>(Frame);
            badTail[badTail.Count - 1] = 0x00;
            Assert.False(validator.WasLogFound(ref badTail));

            // A stray start byte before a frame, whose end would lie past the data or past the frame's start.
            var strayAtEnd = new List<byte> { 0x5A, 0xFF };
            strayAtEnd.AddRange(Frame);
            Assert.True(validator.WasLogFound(ref strayAtEnd));
            var strayBefore = new List<byte> { 0x5A, 0x00 };
            strayBefore.AddRange(Frame);
            Assert.True(validator.WasLogFound(ref strayBefore));

            var text = new List<byte>(System.Text.Encoding.ASCII.GetBytes("not a device log"));
            Assert.False(validator.WasLogFound(ref text));
        }
    }
}
