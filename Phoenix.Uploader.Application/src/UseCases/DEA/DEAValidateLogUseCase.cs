using Phoenix.Uploader.Application.Interfaces.UseCases;
using System;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.UseCases.DEA
{
    public sealed class DEAValidateLogUseCase : ILogValidationUseCase
    {
        const int NOT_FOUND_BYTE = -1;
        /// <summary>
        /// Scans for a record that starts with 0x5A, has length n at the next byte, and ends with
        /// 0xA5 at the computed offset. Any index error counts as not found.
        /// </summary>
        public bool WasLogFound(ref List<byte> data)
        {
            try
            {
                int posStart = 0;
                while (posStart < data.Count)
                {
                    int varposStart = data.IndexOf(0x5A, posStart);
                    if (varposStart == NOT_FOUND_BYTE)
                    {
                        break;
                    }

                    var n = data[varposStart + 1];

                    int nextElementOfList = 0;
                    int varPadding = 1;
                    // Example: a start at 10 with n=4 gives 10+1+4+8+1+2+1 = 27 as the expected
                    // end-marker index.
                    nextElementOfList += varposStart;
                    nextElementOfList++; //LogId
                    nextElementOfList += n;
                    nextElementOfList += 8;//Timestamp
                    nextElementOfList++;//TZ O2
                    nextElementOfList += 2;//JARID            
                    nextElementOfList += varPadding;//PADDING

                    if (nextElementOfList >= data.Count)
                    {
                        posStart = varposStart + 1;
                        continue;
                    }

                    int varposEnd = data.IndexOf(0xA5, nextElementOfList);
                    if (varposEnd == NOT_FOUND_BYTE)
                    {
                        posStart = varposStart + 1;
                        continue;
                    }

                    // A 0xA5 found later than expected is no match and the search resumes after this start byte.
                    if (varposEnd == nextElementOfList)
                    {
                        return true;
                    }

                    posStart = varposStart + 1;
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
