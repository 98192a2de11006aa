/*
 * Declares a gatherer that returns a string and a sender with four Send overloads; each returns
 * ISender, so calls can be chained.
 */
namespace Logging
{
    public interface IInformationGatherer
    {
        string Gather();
    }

    public interface ISender
    {
        ISender Send(string[] texts);
        ISender Send(string[] texts, string[] subTexts);
        ISender Send(string[] texts, string messageSeparator);
        ISender Send(string[] texts, string[] subTexts, string messageSeparator);
    }
}
