/*
 * Exception raised when a JSON configuration file cannot be read or parsed. It carries a category
 * from the nested enum and the name of the field at fault. Its message always starts with "Parsing
 * Error: ", and the second constructor also keeps the underlying cause as the inner exception.
 */
using System;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
   public class ConfigJsonParsingException: Exception
   {
     // Fields
      public  ConfigJsonParsingExceptionType exType;
      public  string                   fieldError;

      // Constructors
      public ConfigJsonParsingException( 
       string                   msg, 
       ConfigJsonParsingExceptionType  type,
       string                   field ): base("Parsing Error: " + msg)
      {
         exType      = type;
         fieldError  = field;
      }

      public ConfigJsonParsingException( 
       string                   msg, 
       ConfigJsonParsingExceptionType  type,
       string                   field, 
       Exception         innerException ): 
       base("Parsing Error: " + msg, innerException)
      {
         exType      = type;
         fieldError  = field;
      }

      // Enumerator indicating the type of exception thrown
      public enum ConfigJsonParsingExceptionType
      {
         /// <summary>
         /// Numbering starts at 1, so the default value 0 of a field of this type matches no
         /// member.
         /// </summary>
         DuplicateKey = 1,
         DuplicateSection,
         Format,
         EmptySectionName,
         KeysWithoutSection,
      }
   
   }

}
