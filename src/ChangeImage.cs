using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Image toggle grouped by TypeName. ChangeImageState activates members whose ImageName matches and
/// deactivates the rest.
/// </summary>
public class ChangeImage : MonoBehaviour
{
    public string TypeName;
    public Image _image;
    public string ImageName;
    public Sprite ActivateImage;
    public Sprite NoActivateImage;
    Button button;
    public bool isActivate;
    public bool isImageChange;
    private UITween UiAnimation;
    public UnityEvent ClickEvent;
    /// <summary>
    /// Static registry that lives across scenes; a member leaves its list when destroyed.
    /// </summary>
    private static Dictionary<string, List<ChangeImage>> allChangeImage = new Dictionary<string, List<ChangeImage>>();

    public static void AddChangeImage(string typename, ChangeImage changeImage)
    {
        if (!allChangeImage.ContainsKey(typename))
        {
            allChangeImage.Add(typename, new List<ChangeImage>());
        }
        allChangeImage[typename].Add(changeImage);
    }
    public static void ChangeImageState(string typename, string showName)
    {
        Debug.Log("变化状态" + showName);
        if (!allChangeImage.ContainsKey(typename))
        {
            Debug.LogError("不存在该类型--->" + typename);
            return;
        }
        for (int i = 0; i < allChangeImage[typename].Count; i++)
        {
            if (showName == allChangeImage[typename][i].ImageName)
            {
                allChangeImage[typename][i].SetImage(true);
            }
            else
            {
                allChangeImage[typename][i].SetImage(false);
            }
        }
    }
    // Use this for initialization
    void Awake()
    {
        // An empty TypeName keeps the object out of every group.
        if (TypeName != string.Empty)
        {
            AddToGroupChangeImage();
        }
        _image = GetComponent<Image>();
        if (!_image)
        {
            _image = gameObject.AddComponent<Image>();
        }
        button = GetComponent<Button>();
        if (!button)
        {
            // The Button added here is not stored, so button stays null for this instance.
            gameObject.AddComponent<Button>();
        }
        if (!this.UiAnimation)
        {
            this.UiAnimation = GetComponent<UITween>();
        }
    }
    void Start()
    {

    }
    void OnDestroy()
    {
        if (allChangeImage.ContainsKey(TypeName))
        {
            allChangeImage[TypeName].Remove(this);
        }
    }
    public void AddToGroupChangeImage()
    {
        AddChangeImage(TypeName, this);
    }
    public void SetImage(bool activate)
    {
        // Repeated calls with the same state do nothing, so the tween is not replayed.
        if (activate == isActivate)
        {
            return;
        }
        if (activate == false)
        {
            isActivate = false;
            if (_image && isImageChange )
            {
                _image.sprite = NoActivateImage;
                _image.SetNativeSize();
            }
            if (this.UiAnimation)
            {
                this.UiAnimation.Hide();
            }
        }
        else
        {
            isActivate = true;
            if (_image && isImageChange)
            {
                _image.sprite = ActivateImage;
                _image.SetNativeSize();
            }
            if (this.UiAnimation)
            {
                this.UiAnimation.Show();
            }
        }
        isActivate = activate;
    }
}
