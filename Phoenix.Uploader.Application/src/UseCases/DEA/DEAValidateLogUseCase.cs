/*
 * Scans a byte buffer for a framed record: a 0x5A start byte, a length byte n right after it, and
 * a 0xA5 end byte exactly where n plus fixed field sizes place it. The first match returns true.
 * Any exception, such as reading past the end when 0x5A is the last byte, returns false.
 */
using Phoenix.Uploader.Application.Interfaces.UseCases;
using System;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.UseCases.DEA
{
    public sealed class DEAValidateLogUseCase : ILogValidationUseCase
    {
        /// <summary>
        /// List.IndexOf returns -1 when the byte is absent.
        /// </summary>
        const int NOT_FOUND_BYTE = -1;
        public bool WasLogFound(ref List<byte> data)
        {
            try
            {
                int posStart = 0;
                while (posStart < data.Count)
                {
                    int startIndex = data.IndexOf(0x5A, posStart);
                    if (startIndex == NOT_FOUND_BYTE)
                    {
                        break;
                    }

                    // Length byte following the start marker; it sets how far the expected end
                    // marker lies.
                    var n = data[startIndex + 1];

                    // Expected end position is start + 1 + n + timestamp size + 1 + 2 + 1; with
                    // start 10, n 4 and a timestamp size T, the 0xA5 must sit at 19 + T.
                    int nextElementOfList = 0;
                    int padding = 1;
                    nextElementOfList += startIndex;
                    nextElementOfList++; //LogId
                    nextElementOfList += n;
                    nextElementOfList += DEALogConstants.SIZE_TIMESTAMP_UNIX_TIME;
                    nextElementOfList++;//TZ O2
                    nextElementOfList += 2;//JARID            
                    nextElementOfList += padding;//PADDING

                    // An expected end beyond the buffer means this 0x5A cannot frame a record, so
                    // the scan retries from the next byte.
                    if (nextElementOfList >= data.Count)
                    {
                        posStart = startIndex + 1;
                        continue;
                    }

                    // Finds the first 0xA5 at or after the expected position; a match needs it to
                    // be exactly there.
                    int endIndex = data.IndexOf(0xA5, nextElementOfList);
                    if (endIndex == NOT_FOUND_BYTE)
                    {
                        posStart = startIndex + 1;
                        continue;
                    }

                    // A 0xA5 found later than expected is no match and the search resumes after this start byte.
                    if (endIndex == nextElementOfList)
                    {
                        return true;
                    }

                    posStart = startIndex + 1;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
