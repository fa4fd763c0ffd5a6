/*
 * Shapes the JSON error body that the login call reads when the server returns a non-success
 * status.
 */
using System;

namespace RenlaLin.Brirotra.Models
{
    public class ErrorResponse
    {
        public ErrorBody error { get; set; }
    }

    public class ErrorBody
    {
        public String message { get; set; }
        public String name { get; set; }
        public int statusCode { get; set; }
    }
}
