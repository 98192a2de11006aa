/*
 * Keeps a close button panel for the web view, placed in front of the active GUI or main camera,
 * and dismisses the panel when the web view controller raises Closed. Start positions the panel,
 * labels and wires the button, and subscribes Close to Closed. It also registers a disposable that
 * removes that handler. LockPanel detaches the handler so a web view close no longer dismisses the
 * panel. A button tap reattaches it before closing the web view.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using System;
using UnityEngine;

public class WebViewClosePanel : EventDrivenBehavior
{
    private const string GUICameraLayerName  = "GUI";
    private const string MainCameraLayerName = "Default";

    [SerializeField]
    private CommonUIButton closeButton;
    private Action closeCallBack;

    private void Start()
    {
        this.AdjustScreen();

        closeButton.Text = TermDefinition.Instance.Close;
        closeButton.SetInputDelegate(this.CloseButtonDelegate);

        GameModel.Current.WebViewController.Closed += this.Close;

        // The disposable removes the Closed handler during cleanup, so the controller keeps no
        // reference to this panel.
        this.AddDisposable(GameModel.Current.WebViewController, _ =>
            {
                _.Closed -= this.Close;
            });
    }

    private void AdjustScreen()
    {
        // With an NGUI view open, the panel takes the overlay camera's fixed position and keeps
        // its current layers.
        if (NGUIRoot.Instance.IsNGUIViewOpen)
        {
            transform.position = EZGUIOverlayCamera.Instance.WebViewClosePanelPosition;
            return;
        }

        GameObject hitGuiCamera = null;

        hitGuiCamera = GameObject.Find("GUICamera");
        if (hitGuiCamera != null)
        {
            this.ChangeLayer(transform, GUICameraLayerName);
        }
        else
        {
            // The Default layer is applied even if MainCamera is not found either, in which case
            // the method then returns without moving the panel.
            hitGuiCamera = GameObject.Find("MainCamera");
            this.ChangeLayer(transform, MainCameraLayerName);
        }

        if (hitGuiCamera == null)
        {
            return;
        }

        Vector3 cameraPosition = hitGuiCamera.transform.position;
        // One unit further along world z from the chosen camera, regardless of which way the
        // camera faces.
        Vector3 newPosition    = new Vector3(cameraPosition.x, cameraPosition.y, cameraPosition.z + 1);

        transform.position = newPosition;
    }

    private void ChangeLayer(Transform tran, string layerName)
    {
        Utility.ChangeLayersRecursively(tran, LayerMask.NameToLayer(layerName));
    }

    /// <summary>
    /// Once detached, the web view can close without dismissing the panel, until a tap reattaches
    /// the handler.
    /// </summary>
    public void LockPanel()
    {
        GameModel.Current.WebViewController.Closed -= this.Close;
    }

    private void Close()
    {
        EZGUI.UIPanel uiPanel = GetComponent<EZGUI.UIPanel>();

        // Dismiss runs only when a UIPanel is attached and its object is active, so a second
        // Closed event does nothing.
        if (uiPanel != null && Utility.IsActive(uiPanel.gameObject))
        {
            uiPanel.Dismiss();
        }
    }

    public void CloseButtonDelegate(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Removing a handler that is not attached is a no-op, so this pair leaves exactly one
            // Close subscription, even after LockPanel.
            GameModel.Current.WebViewController.Closed -= this.Close;
            GameModel.Current.WebViewController.Closed += this.Close;
            GameModel.Current.WebViewController.Close();

            // The callback runs after the web view close request has been made.
            if (closeCallBack != null)
            {
                closeCallBack();
            }
        }
    }

    public void SetCloseButtonActive(bool isActive)
    {
        Utility.SetActive(closeButton.gameObject, isActive);
    }

    public void SetCloseCallback(Action callback)
    {
        this.closeCallBack = callback;
    }
}
