/* 002 (ZensaVia.dll, the console's PowerManager plug-in): the procedures its jobs call that neither
   the base schema nor the Server Manager's upgrade classes create. Loaded after the upgrade; each
   body is written from its callers in MelreTec/src. */
SET TERM ^ ;

/* The power scheduler's switch of a group (1 on): ENABLE_SHT_SCH of GROUP_SHUTDOWN_DETAILS, which
   the server's schedule run reads. */
CREATE OR ALTER PROCEDURE GROUP_GET_ENABLE_SHUTDOWN_PM (GROUP_ID INTEGER)
RETURNS (ENABLE_SHT_SCH SMALLINT)
AS
BEGIN
  ENABLE_SHT_SCH = 0;
  SELECT FIRST 1 COALESCE(ENABLE_SHT_SCH, 0) FROM GROUP_SHUTDOWN_DETAILS WHERE GROUP_ID = :GROUP_ID INTO :ENABLE_SHT_SCH;
  SUSPEND;
END^

/* clsScheduler.updateShtScheduler hands the switch as ENABLE_SHT_MSG; it is the scheduler's
   switch, stored in ENABLE_SHT_SCH. A group without a row gets one. */
CREATE OR ALTER PROCEDURE GROUP_SET_SHUTDOWN_ENABLE_PM (GROUP_ID INTEGER, ENABLE_SHT_MSG SMALLINT)
AS
BEGIN
  UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH = :ENABLE_SHT_MSG WHERE GROUP_ID = :GROUP_ID;
  IF (ROW_COUNT = 0) THEN
    INSERT INTO GROUP_SHUTDOWN_DETAILS (GROUP_ID, ENABLE_SHT_SCH, ENABLE_SHT_MSG) VALUES (:GROUP_ID, :ENABLE_SHT_MSG, 0);
END^

/* GROUP_SHT_SCHEDULER_TABLE: the upgrade's COPY_SET_SETTING_PM (copy settings) adds the copied
   schedules without their GROUP_SCHEDULER_ID; they get the next number of the generator that
   GROUP_PUT_SHUTDOWN_SCH_PM numbers the added ones by. */
CREATE OR ALTER TRIGGER BI_GROUP_SHT_SCHEDULER_ID FOR GROUP_SHT_SCHEDULER_TABLE ACTIVE BEFORE INSERT POSITION 0
AS
BEGIN
  IF (NEW.GROUP_SCHEDULER_ID IS NULL) THEN
    NEW.GROUP_SCHEDULER_ID = GEN_ID(GROUP_SHT_SCHEDULER_GEN, 1);
END^

SET TERM ; ^
