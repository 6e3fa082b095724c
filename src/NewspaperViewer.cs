/*
 * Drives a newspaper UI: hover handlers toggle an article's Image highlight, and selection copies
 * an article's text into one of two enlarged views. Each article is laid out as a Text body whose
 * parent holds a Text title.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewspaperViewer : MonoBehaviour {

    public GameObject blowupArticleRoot;
    public GameObject blowupMainArticleRoot;
    public Text articleTitle;
    public Text articleBody;
    public Text mainArticleTitle;
    public Text mainArticleBody;

	public void highlightArticle(GameObject target)
    {
        if (target.GetComponent<Image>() == null)
        {
            return;
        }
        target.GetComponent<Image>().enabled = true;
    }

    public void unHighlightArticle(GameObject target)
    {
        if (target.GetComponent<Image>() == null)
        {
            return;
        }
        target.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Does nothing unless the target has a Text and its parent has one too; the body comes from
    /// the target and the title from the parent.
    /// </summary>
    public void SelectArticle(GameObject target)
    {
        Text bodyTarget = target.GetComponent<Text>();
        Text titleTarget = target.transform.parent.GetComponent<Text>();
        if (bodyTarget == null || titleTarget == null)
        {
            return;
        }

        articleTitle.text = titleTarget.text;
        articleBody.text = bodyTarget.text;
        blowupArticleRoot.SetActive(true);
    }

    /// <summary>
    /// Only the regular enlarged view is closed here; selectMainArticle fills a separate panel.
    /// </summary>
    public void CloseArticle()
    {
        articleTitle.text = string.Empty;
        articleBody.text = string.Empty;
        blowupArticleRoot.SetActive(false);
    }

    public void selectMainArticle(GameObject target)
    {
        Text bodyTarget = target.GetComponent<Text>();
        Text titleTarget = target.transform.parent.GetComponent<Text>();
        if (bodyTarget == null || titleTarget == null)
        {
            return;
        }

        mainArticleTitle.text = titleTarget.text;
        mainArticleBody.text = bodyTarget.text;
        blowupMainArticleRoot.SetActive(true);
    }
}
