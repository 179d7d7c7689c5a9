/*
 * Prints each model, its classes and their fields as indented lines and exits 0; a ParseException
 * message goes to standard error with exit code 1 instead.
 */
using System;
using System.IO;
using AlreLix.CGDLParser;
using AlreLix.Models;
using Sprache;

// Parses the CGDL file given as the argument, or standard input, and prints what it holds.
var parser = new CGDLParser();
CGDLMetadata metadata;
try
{
    // A file is passed as lines through File.ReadLines, while standard input is read as one whole
    // string, so either ParseMetadata overload may be used.
    metadata = args.Length > 0
        ? parser.ParseMetadata(File.ReadLines(args[0]))
        : parser.ParseMetadata(Console.In.ReadToEnd());
}
catch (ParseException e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}

foreach (var model in metadata.Models)
{
    Console.WriteLine($"model {model.Name} tag={model.Tag}");
    foreach (var classDef in model.Classes)
    {
        Console.WriteLine($"  class {classDef.Name} tag={classDef.Tag} extends={classDef.BaseClassName}");
        foreach (var field in classDef.Fields)
            Console.WriteLine($"    field {field.Name} tag={field.Tag} type={field.DataType} nullable={field.Nullable} indexerCount={field.IndexerCount} indexName={field.IndexName}");
    }
}
return 0;
