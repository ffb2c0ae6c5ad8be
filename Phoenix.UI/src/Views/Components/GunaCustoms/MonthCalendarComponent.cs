/*
 * A month calendar that is shown and hidden like a popup and lets the mouse wheel jump between a
 * list of highlighted dates. ToogleCalendar switches visibility under a one-slot semaphore. The
 * semaphore and the CalendarOpened flag are only updated 100 ms later by a posted UI callback, so
 * repeated toggles inside that window are dropped. While the calendar is open, moving the mouse
 * out of it closes it again. WndProc passes wheel input over the control to ScrollToNextDate,
 * which moves the selection and TodayDate to the next or previous listed date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Views.Components.GunaCustoms
{
    public class MonthCalendarComponent : MonthCalendar
    {
        /// <summary>
        /// Holds one slot, taken in ToogleCalendar and released only by the delayed callback posted
        /// there.
        /// </summary>
        private readonly SemaphoreSlim Sync = new SemaphoreSlim(initialCount: 1, maxCount: 1);
        /// <summary>
        /// Set by ScrollToNextDate to true when the date it found lies in a different month from
        /// the previous TodayDate; WndProc then also lets base handling process the wheel.
        /// </summary>
        private bool AllowScroll = false;
        /// <summary>
        /// Null until SetDateTimesBold is called. The wheel search returns the nearest date only if
        /// this list is sorted ascending.
        /// </summary>
        public List<DateTime> DateTimesInBold = null;
        /// <summary>
        /// Reset at the start of every wheel step and set only when a matching date was found.
        /// </summary>
        private bool DateFounded = false;
        /// <summary>
        /// Flipped about 100 ms after the open or close call, so it still reports the old state
        /// during that window.
        /// </summary>
        public bool CalendarOpened { get; private set; }


        public MonthCalendarComponent()
        {
            this.TrailingForeColor = System.Drawing.Color.FromArgb(65, 65, 75);
        }

        /// <summary>
        /// Define os dias em negrito do calendário.
        /// </summary>
        /// <param name="_dateTimesInBold">Lista com as datas a serem colocadas em negrito.</param>
        public void SetDateTimesBold(List<DateTime> _dateTimesInBold)
        {
            if (this.DateTimesInBold == null)
            {
                this.DateTimesInBold = new List<DateTime>();
            }

            this.DateTimesInBold.Clear();
            this.DateTimesInBold.AddRange(_dateTimesInBold);
        }

        public void ToogleCalendar()
        {
            // Waits at most 1 ms, so a toggle arriving while another is pending is ignored rather
            // than queued.
            if (!this.Sync.Wait(millisecondsTimeout: 1))
            {
                return;
            }

            if(!this.CalendarOpened)
            {
                this.OpenCalendar();
            }
            else
            {
                this.CloseCalendar();
            }

            // The delay keeps the semaphore held after Show or Hide. Any toggle in that time,
            // including one from MouseLeave, returns early.
            this.BeginInvoke(new MethodInvoker(async () =>
            {
                await Task.Delay(millisecondsDelay: 100);

                this.CalendarOpened = !this.CalendarOpened;

                this.Sync.Release();
            }));
        }

        private void OpenCalendar()
        {
            try
            {
                this.Enabled = true;
                this.Show();
                this.BringToFront();
            }
            finally
            {
                // Runs even if Show or BringToFront throws, so the parent is repainted straight
                // away.
                this.Parent.Invalidate();
                this.Parent.Update();

                // Paired with the removal in CloseCalendar, so the handler is attached only while
                // the calendar is open.
                this.MouseLeave += MonthCalendarComponent_MouseLeave;
            }
        }
        private void CloseCalendar()
        {
            try
            {
                this.Hide();
                this.SendToBack();
            }
            finally
            {
                this.Parent.Invalidate();
                this.Parent.Update();

                this.MouseLeave -= MonthCalendarComponent_MouseLeave;
            }
        }
        private void MonthCalendarComponent_MouseLeave(object sender, EventArgs e)
        {
            // Reached only while open, so this toggle closes the calendar.
            this.ToogleCalendar();
        }

        /// <summary>
        /// Intercepta eventos ocorrendo no calendário.
        /// </summary>
        /// <param name="m">Mensagem do evento enviado.</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                //Evento de scroll do mouse. Este serve para pular de dias de eventos de forma manual.
                case 522:
                    System.Drawing.Point mousePosition = System.Windows.Forms.Control.MousePosition;

                    //Verificar se o mouse está dentro do componente. Isso pode acontecer quando o scroll do mouse atinge o componente atrás, ou seja, mesmo fora do calendário.
                    //Nesse caso, o scroll do calendário é interpretador por ele mesmo independente do mouse ser interrceptado por cima de outro componente.
                    if (this.RectangleToScreen(this.ClientRectangle).Contains(mousePosition))
                    {
                        //Verfica se é x64.
                        if (IntPtr.Size == 8)
                        {
                            // The high 16 bits of WParam hold the signed wheel distance. Shifting
                            // an int keeps the sign, so a step of -120 yields -120 and counts as
                            // scrolling down.
                            int length = (int)((long)m.WParam) >> 16;

                            this.ScrollToNextDate(this, new MouseEventArgs(MouseButtons.None, 0, mousePosition.X, mousePosition.Y, length));
                        }
                        else
                        {
                            int length = (int)(((long)(int)m.WParam) >> 16);

                            this.ScrollToNextDate(this, new MouseEventArgs(MouseButtons.None, 0, mousePosition.X, mousePosition.Y, length));
                        }

                        // When a date was found in the same month, the message is swallowed;
                        // otherwise it also goes to base handling.
                        if (this.DateFounded && !this.AllowScroll)
                        {
                            return;
                        }
                    }
                    break;

                //Single Click Eventos.
                case 528:
                    // This message never reaches base handling.
                    return;

                default:
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Executado no evento de scroll do componente.
        /// </summary>
        /// <param name="sender">Objeto.</param>
        /// <param name="e">Evento.</param>
        private void ScrollToNextDate(object sender, MouseEventArgs e)
        {
            this.DateFounded = false;

            if (this.DateTimesInBold == null)
            {
                return;
            }

            // TodayDate serves as the search cursor, not the real current date; it moves to each
            // date found.
            DateTime todayWithTime = this.TodayDate;

            for (int index = 0; index < this.DateTimesInBold.Count; index++)
            {
                //Scroll para baixo.
                if (e.Delta < 0)
                {
                    // Only strictly later dates match. With cursor 10 Mar and list [5 Mar, 10 Mar,
                    // 2 Apr], scrolling down picks 2 Apr with AllowScroll true, and scrolling up
                    // picks 5 Mar with AllowScroll false.
                    if (this.DateTimesInBold[index].Subtract(todayWithTime).TotalDays > 0)
                    {
                        var searchDate = this.DateTimesInBold[index];

                        if (todayWithTime.Year == searchDate.Year && todayWithTime.Month == searchDate.Month)
                        {
                            this.AllowScroll = false;
                        }
                        else
                        {
                            this.AllowScroll = true;
                        }

                        this.SetDate(searchDate);
                        // Moving the cursor makes the next wheel step continue from this date.
                        this.TodayDate = searchDate;
                        this.DateFounded = true;

                        return;
                    }
                }
                //Scroll para cima.
                else
                {
                    // Walks the list from its end, so the first earlier date met is the last one
                    // in list order.
                    int originalIndex = this.DateTimesInBold.Count - index - 1;

                    if (this.DateTimesInBold[originalIndex].Subtract(todayWithTime).TotalDays < 0)
                    {
                        var searchDate = this.DateTimesInBold[originalIndex];

                        if (todayWithTime.Year == searchDate.Year && todayWithTime.Month == searchDate.Month)
                        {
                            this.AllowScroll = false;
                        }
                        else
                        {
                            this.AllowScroll = true;
                        }

                        this.SetDate(searchDate);
                        this.TodayDate = searchDate;
                        this.DateFounded = true;
                        
                        return;
                    }
                }
            }
        }
    }
}
