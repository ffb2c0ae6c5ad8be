/*
 * Byte sizes of DEA log packet fields: a two-byte checksum, a one-byte payload size field and an
 * eight-byte Unix timestamp. It also holds lower and upper bounds on request size.
 */
namespace Phoenix.Uploader.Application.UseCases.DEA;

public static class DEALogConstants
{
    public const int SIZE_CHECKSUM = 2;
    public const int SIZE_IN_BYTES_PAYLOAD_FIELD = 1;

    public const int SIZE_TIMESTAMP_UNIX_TIME = 8;
    public const int SIZE_DATE_TIME_COUNT_CHANGES = 1;

    public const int MIN_SIZE_REQUEST = 15;
    public const int MAX_SIZE_REQUEST = 139;
}
