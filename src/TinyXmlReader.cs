/*
 * Walks an XML string tag by tag with one cursor, idx, that each Read call moves from a '<' to its
 * matching '>'. Each call sets tagName and isOpeningTag. For opening tags it also sets content to
 * the trimmed text up to the next '<'. Read(endingTag) wraps Read so a loop over a section's
 * children stops at that section's closing tag.
 */
using System;
using System.Collections.Generic;

public class TinyXmlReader
{
    public string tagName = string.Empty;
    public string content = string.Empty;
    public bool isOpeningTag = false;

    private string xmlString = string.Empty;
    /// <summary>
    /// Position of the last '&gt;' consumed, starting at 0; it is -1 once no further '&lt;' exists.
    /// </summary>
    private int idx;

    public TinyXmlReader(string newXmlString)
    {
        xmlString = newXmlString;
    }

    private int IndexOf(char _c, int _i)
    {
        for(int i = _i; i < xmlString.Length; i++)
        {
            if(xmlString[i] == _c)
            {
                return i;
            }
        }
        return -1;
    }

    public bool Read()
    {
        // Once idx is -1 it is never searched again, so every later call returns false at once.
        if(idx > -1)
        {
            idx = xmlString.IndexOf("<",idx);
        }
        if(idx == -1)
        {
            return false;
        }

        idx++;

        int idxEndTag = IndexOf('>',idx);
        int idxEndTagName = IndexOf(' ',idx);

        // The name ends at the first space or '>', whichever comes first, so "<item id=5>" yields
        // "item".
        if(idxEndTagName == -1 || idxEndTag < idxEndTagName)
        {
            idxEndTagName = idxEndTag;
        }
        if(idxEndTag == -1)
        {
            return false;
        }

        tagName = xmlString.Substring(idx,idxEndTagName - idx);
        idx = idxEndTag;

        if(tagName.StartsWith("/"))
        {
            isOpeningTag = false;
            tagName = tagName.Remove(0,1);
        }
        else
        {
            isOpeningTag = true;
        }

        if(isOpeningTag)
        {
            int idxContentEnd = xmlString.IndexOf("<",idx);
            if(idxContentEnd == -1)
            {
                return false;
            }
            // Text between '>' and the next '<', trimmed, so "<a> hi </a>" gives "hi"; closing
            // tags leave content unchanged.
            content = xmlString.Substring(idx + 1,idxContentEnd - idx - 1);
            content = content.Trim();
        }

        return true;
    }

    public bool Read(string endingTag)
    {
        bool isOk = Read();
        // A closing tag with this name turns the result false even though a tag was read.
        if(tagName == endingTag && !isOpeningTag)
        {
            isOk = false;
        }
        return isOk;
    }
}
