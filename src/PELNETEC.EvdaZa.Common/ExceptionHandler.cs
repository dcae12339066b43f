/*
 * Declares a static class whose single method accepts an exception argument.
 */
using System;

namespace PELNETEC.EvdaZa.Common
{
    public static class ExceptionHandler
    {
        public static void HandleException(System.Exception ex)
        {
        }
    }
}
