/* 006 (CalsaRix.dll, the console's AccessPatrol plug-in): what its jobs call that neither the base
   schema nor the Server Manager's upgrade classes create. Loaded after the upgrade; each body is
   written from its callers in 006_PelmeRix/src (parameters, the result columns they read). */
SET TERM ^ ;

/* Device scheduler: GROUP_DEVICE_SCH_PUT_AP returns MAX(GROUP_SCHEDULER_ID) as the new schedule's
   id, and the list removes a schedule by it, so each new row is numbered. */
CREATE OR ALTER TRIGGER GROUP_DEVICE_SCHEDULER_BI FOR GROUP_DEVICE_SCHEDULER_TABLE
ACTIVE BEFORE INSERT POSITION 0
AS
BEGIN
  IF (NEW.GROUP_SCHEDULER_ID IS NULL) THEN
    SELECT COALESCE(MAX(GROUP_SCHEDULER_ID), 0) + 1 FROM GROUP_DEVICE_SCHEDULER_TABLE INTO NEW.GROUP_SCHEDULER_ID;
END^

/* The computer-user ids of a PC (MODE 1, PC mode) or of a user (MODE 0) chosen under a group of a
   report's selection. */
CREATE OR ALTER PROCEDURE PCUSER_GET_GROUP_COMPUSERID_BR (OBJECT_ID INTEGER, GROUPID INTEGER, MODE SMALLINT)
RETURNS (COMPUTER_USER_ID INTEGER)
AS
BEGIN
  FOR SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE
      WHERE (:MODE = 1 AND COMPUTER_ID = :OBJECT_ID) OR (:MODE = 0 AND USER_ID = :OBJECT_ID)
      INTO :COMPUTER_USER_ID
  DO SUSPEND;
END^

SET TERM ; ^
