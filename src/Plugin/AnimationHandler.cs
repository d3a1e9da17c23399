/*
 * Drives the gear-pair preview animation from four dialog buttons and a timer. Start resets the
 * timer to forward direction, hides intersection markers and starts it; stop, next-step and
 * previous-step halt a running timer and hide the markers. Each tick rotates the pair's 2D
 * fragments by the tick's speed and then redraws the preview control. The timer's start and stop
 * events open and close a change block on the pair's document, so every rotation made by ticks
 * falls between BeginChanges and EndChanges.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class AnimationHandler
    {
        AnimationTimer _animationTimer;
        AnimationGearing _tempPair;
        IntersectionHandler _intersectionHandler;
        Controls _controls;

        public AnimationHandler(Controls controls, AnimationGearing tempPair, IntersectionHandler intersectionHandler)
        { 
            _tempPair = tempPair;
            _intersectionHandler = intersectionHandler;
            _controls = controls; 

            _controls.StartForwardAnimationControl.Clicked += OnStartButtonClicked;
            _controls.StopForwardAnimationControl.Clicked += OnStopButtonClicked;
            _controls.NextStepAnimationControl.Clicked += OnNextStepButtonClicked;
            _controls.PreviousStepAnimationControl.Clicked += OnPreviousStepButtonClicked;


            _animationTimer = new AnimationTimer(); 
            // Ticks carry a speed value that is passed straight on to the rotation, so the handler
            // itself keeps no angle state.
            _animationTimer.Tick += OnAnimationTick;
            _animationTimer.OnAnimationStart += OnAnimationStart;
            _animationTimer.OnAnimationStop += OnAnimationStop;
        }


        void OnStopButtonClicked(object sender, BaseEventArgs e)
        {
            // Acts only while running, so pressing stop on an idle animation leaves the
            // intersection markers as they are.
            if (_animationTimer.IsRunning)
            {
                _animationTimer.StopIfEnabled();
                _intersectionHandler.HideIntersectionElements();
            }
        }
 

        void OnStartButtonClicked(object sender, EventArgs e)
        {
            if (!_animationTimer.IsRunning)
            {
                // Reverse is cleared on every start, so a run begun here always turns forward even
                // if an earlier run was reversed.
                _animationTimer.Reverse = false; 
                _intersectionHandler.HideIntersectionElements();
                _animationTimer.Start(); 
            } 
        }


        void OnPreviousStepButtonClicked(object sender, EventArgs e)
        {
            _animationTimer.StopIfEnabled();
            _intersectionHandler.HideIntersectionElements();
        }

        void OnNextStepButtonClicked(object sender, EventArgs e)
        {
            _animationTimer.StopIfEnabled(); 
            _intersectionHandler.HideIntersectionElements();
        } 

        void OnAnimationTick(double speed)
        {
            // Direction comes from the timer's Reverse flag at each tick, and the preview must be
            // redrawn afterwards for the moved fragments to show.
            CreateGearingCmd.Rotate2DFragments(_tempPair.Document, _tempPair.GearPair, _animationTimer.Reverse, speed);
            _controls.GearingPreviewControl.Redraw();
        }


        void OnAnimationStart(object sender, EventArgs e)
        {
           // Paired with EndChanges in OnAnimationStop; the change block stays open for as long as
           // the timer runs.
           _tempPair.Document.BeginChanges(Resources.IDS_GearingAnimation);
        }
      

        void OnAnimationStop(object sender, EventArgs e )
        {
           _tempPair.Document.EndChanges();

        }


        /// <summary>
        /// Unlike the stop button this does not hide intersection markers, and it does not check
        /// IsRunning first.
        /// </summary>
        public void Stop()
        {
            _animationTimer.StopIfEnabled();
        }
    }
}
